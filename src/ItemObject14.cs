/*
 * Turns an item level into the extra delay before a sub-enemy returns, stored as a fraction in
 * ItemMaster.Item14_SubEnemyReInitTime, then writes a description of it into the ItemContent.
 */
using UnityEngine;

public class ItemObject14 : MonoBehaviour, ItemInterface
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
        // The fraction is 0.03 per level starting from 0.03. Level 2 gives 0.09, shown with no
        // decimals as +9%.
        ItemMaster.Item14_SubEnemyReInitTime = 0.03f + level * 0.03f;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "The sub-enemy comes back later. +" + (ItemMaster.Item14_SubEnemyReInitTime * 100f).ToString("F0") + "%";
        }
        else
        {
            disc = "The sub-enemy comes back later. +" + (ItemMaster.Item14_SubEnemyReInitTime * 100f).ToString("F0") + "%";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "雑魚が再び現れるまでの時間を" + (ItemMaster.Item14_SubEnemyReInitTime * 100f).ToString("F0") + "%延ばす。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
