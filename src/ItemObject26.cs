/*
 * Item effect for extra gold from defeated sub-enemies: UseItem sets a percentage in ItemMaster
 * and puts the matching text in the sibling ItemContent.
 */
using UnityEngine;

public class ItemObject26 : MonoBehaviour, ItemInterface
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
        // Grows by 5 per level without limit, e.g. level 10 gives 50; the text below reads it from
        // ItemMaster.
        ItemMaster.Item26_GetGoldRateUp_SubEnemy = level * 5;


        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It increases the earned gold at the Sub-enemy subdue . + " + ItemMaster.Item26_GetGoldRateUp_SubEnemy + "%";
        }
        else
        {
            disc = "It increases the earned gold at the Sub-enemy subdue . + " + ItemMaster.Item26_GetGoldRateUp_SubEnemy + "%";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "雑魚討伐時の獲得ゴールドを" + ItemMaster.Item26_GetGoldRateUp_SubEnemy + "%増やす。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
