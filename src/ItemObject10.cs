/*
 * Turns an item level into the sub-enemy healing interval in seconds, stored in
 * ItemMaster.Item10_SubEnemyHeelingInterval, then writes a matching description into the
 * ItemContent on the same object.
 */
using UnityEngine;

public class ItemObject10 : MonoBehaviour, ItemInterface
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
        // The interval is 5 seconds plus half a second per level: level 4 gives 7.0, shown with
        // one decimal place.
        ItemMaster.Item10_SubEnemyHeelingInterval = 5f + level * 0.5f;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "The sub-enemy heals less often. Every " + ItemMaster.Item10_SubEnemyHeelingInterval.ToString("F1") + " sec";
        }
        else
        {
            disc = "The sub-enemy heals less often. Every " + ItemMaster.Item10_SubEnemyHeelingInterval.ToString("F1") + " sec";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "雑魚が回復する間隔を" + ItemMaster.Item10_SubEnemyHeelingInterval.ToString("F1") + "秒にする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
