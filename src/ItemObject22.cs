/*
 * Item effect for gold from defeated pots: UseItem stores a rate in ItemMaster and writes a
 * description to the sibling ItemContent.
 */
using UnityEngine;

public class ItemObject22 : MonoBehaviour, ItemInterface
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
        // The stored rate keeps a base of 300 plus 10 per level, while the text shows only the
        // added part; level 3 stores 330 and displays 30%.
        ItemMaster.Item22_SubEnemyTreasureRate = 300 + level * 10;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "To increase the acquisition of gold when it defeated the [pot] +" + level * 10 + "%";
        }
        else
        {
            disc = "To increase the acquisition of gold when it defeated the [pot] +" + level * 10 + "%";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "壺を倒した時の獲得ゴールドを " + level * 10 + " %アップ。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
