/*
 * Item effect that multiplies gold for a one-hit boss defeat: UseItem derives the multiplier from
 * the level, stores it in ItemMaster and writes it into the sibling ItemContent's description.
 */
using UnityEngine;
using System;

public class ItemObject27 : MonoBehaviour, ItemInterface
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
        // The multiplier is level to the power 1.4, truncated, plus 1: level 1 gives 2, level 10
        // gives 25 + 1 = 26, and level 0 gives 1.
        ItemMaster.Item27_GetGoldRateUp_Ichigeki = (int)System.Math.Pow(level, 1.4) + 1;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "Blow I increase the acquisition of gold during boss subdue in . + " + ItemMaster.Item27_GetGoldRateUp_Ichigeki + "Twice";
        }
        else
        {
            disc = "Blow I increase the acquisition of gold during boss subdue in . + " + ItemMaster.Item27_GetGoldRateUp_Ichigeki + "Twice";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "一撃でボス討伐時の獲得ゴールドを" + ItemMaster.Item27_GetGoldRateUp_Ichigeki + "倍にする";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
