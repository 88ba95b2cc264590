/*
 * Item effect for extra gold when a boss is defeated: UseItem stores a percentage in ItemMaster
 * and shows it in the sibling ItemContent's description.
 */
using UnityEngine;

public class ItemObject24 : MonoBehaviour, ItemInterface
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UseItem(int level)
    {
        // Five percent per level with no cap, so level 4 stores 20. The text reads the value back
        // from ItemMaster, so it must be assigned first.
        ItemMaster.Item24_GetGoldRateUp_Boss = level * 5;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It increases the earned gold at the boss subdue . + " + ItemMaster.Item24_GetGoldRateUp_Boss + "%";
        }
        else
        {
            disc = "It increases the earned gold at the boss subdue . + " + ItemMaster.Item24_GetGoldRateUp_Boss + "%";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "ボス討伐時の獲得ゴールドを" + ItemMaster.Item24_GetGoldRateUp_Boss + "%増やす。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
