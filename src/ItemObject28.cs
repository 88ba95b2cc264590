/*
 * Item effect that lets gold carry over on a world line move: UseItem records the level in
 * ItemMaster, computes the carried amount as a BigInteger, saves it as SaveData.takeOverGold, and
 * shows it formatted by DamageText.DamageTextChanger in the sibling ItemContent.
 */
using UnityEngine;
using System;
using System.Numerics;

public class ItemObject28 : MonoBehaviour, ItemInterface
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
        ItemMaster.Item28_NoneResetGoldLevel = level;

        // The base is level to the power 1.6, truncated to int, and the amount is that base cubed
        // plus 8: level 2 gives 3 and 3 * 3 * 3 + 8 = 35, while level 0 gives 8.
        BigInteger gold = new BigInteger((int)System.Math.Pow(level, 1.6f));

        gold = gold * gold * gold + 8;
        SavableSingleton<SaveData>.Instance.takeOverGold = gold;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "The World line movement , it is possible to bring the gold . + " + DamageText.DamageTextChanger(SavableSingleton<SaveData>.Instance.takeOverGold);
        }
        else
        {
            disc = "The World line movement , it is possible to bring the gold . + " + DamageText.DamageTextChanger(SavableSingleton<SaveData>.Instance.takeOverGold);
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "世界線移動時に、ゴールドを持っていける。\n + " + DamageText.DamageTextChanger(SavableSingleton<SaveData>.Instance.takeOverGold);
        }

        GetComponent<ItemContent>().itemDisc.text = disc;

    }

}
