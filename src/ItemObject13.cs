/*
 * Turns an item level into the warriors' attack bonus in the sub world, stored in
 * ItemMaster.Item13_MoveWorldSubPower, then writes a matching description into the ItemContent.
 */
using UnityEngine;
using System;

public class ItemObject13 : MonoBehaviour, ItemInterface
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
        // Level 10 gives 10 to the power 1.3 = 19.95, truncated to 19, plus one is 20, so +200%
        // and a stored 300.
        int rate = (int)System.Math.Pow(level, 1.3) + 1;
        rate = rate * 10;

        ItemMaster.Item13_MoveWorldSubPower = 100 + rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the attack of the Warriars in the sub world +" + rate + "%";
        }
        else
        {
            disc = "It raises the attack of the Warriars in the sub world +" + rate + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "サブ世界での仲間の攻撃力を" + rate + "%アップする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;

    }
}
