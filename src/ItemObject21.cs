/*
 * Item effect that raises the pot appearance rate: UseItem turns the level into a percentage
 * bonus, stores it in ItemMaster and writes the matching description into the sibling ItemContent.
 */
using UnityEngine;

public class ItemObject21 : MonoBehaviour, ItemInterface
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
        // 最大で30%

        int rate = level + 1;
        // The bonus is level + 1, capped at 30, so level 5 gives 6 and level 40 gives 30.
        if (rate > 30)
        {
            rate = 30;
        }
        ItemMaster.Item21_SubEnemyChangeTreasureRate = rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the incidence of sub- enemy [pot] + " + rate + "%";
        }
        else
        {
            disc = "It raises the incidence of sub- enemy [pot] + " + rate + "%";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "壺の出現率 " + rate + " %アップ。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
