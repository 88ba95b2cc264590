/*
 * Item effect for extra gold when the boss takes damage: UseItem stores a per-level percentage in
 * ItemMaster and writes it into the sibling ItemContent's description.
 */
using UnityEngine;

public class ItemObject25 : MonoBehaviour, ItemInterface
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
        // Uncapped at 5 per level, so level 7 stores 35; the description strings below read this
        // field, which is why it is assigned first.
        ItemMaster.Item25_GetGoldRateUp_Boss_Hit = level * 5;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "To increase the acquisition of gold when you have damage to the boss +" + ItemMaster.Item25_GetGoldRateUp_Boss_Hit + "%";
        }
        else
        {
            disc = "To increase the acquisition of gold when you have damage to the boss +" + ItemMaster.Item25_GetGoldRateUp_Boss_Hit + "%";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "ボスにダメージを与えた時の獲得ゴールドを" + ItemMaster.Item25_GetGoldRateUp_Boss_Hit + "%増やす。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
