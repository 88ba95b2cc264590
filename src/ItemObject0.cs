/*
 * Turns an item level into the hero attack bonus stored in ItemMaster.Item0_MainPowerRate, then
 * writes a matching description into the ItemContent on the same object.
 */
using UnityEngine;
using System;

public class ItemObject0 : MonoBehaviour, ItemInterface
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
        // The level is raised to the power 1.3 and truncated, then one is added and the result
        // multiplied by ten. Level 2 gives 2.46, then 2, then 3, so +30% and a stored 130.
        int rate = (int)System.Math.Pow(level, 1.3) + 1;
        rate = rate * 10;

        ItemMaster.Item0_MainPowerRate = 100 + rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the attack of the hero +" + rate + "%";
        }
        else
        {
            disc = "It raises the attack of the hero +" + rate + "%";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "勇者の攻撃力を" + rate + "%アップする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;

    }
}
