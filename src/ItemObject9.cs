/*
 * Item effect that lowers the boss's HP: UseItem turns the level into a logarithmic reduction,
 * stores what remains in ItemMaster, and writes the reduction into the sibling ItemContent.
 */
using UnityEngine;
using System;

public class ItemObject9 : MonoBehaviour, ItemInterface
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
        int rate = (int)((Math.Log(level, 1.1f) + 5) * 100);

        // The stored value is 100 minus the whole-percent reduction, e.g. 71 at level 10, where
        // the rate is about 2915.
        ItemMaster.Item9_MainEnemyHPDown = 100 - rate / 100;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "I lower the HP of BOSS." + (rate / 100f).ToString("F1") + " %";
        }
        else
        {
            disc = "I lower the HP of BOSS." + (rate / 100f).ToString("F1") + " %";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "ボスのHPを" + (rate / 100f).ToString("F1") + "%下げる。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
