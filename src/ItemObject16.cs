/*
 * Turns an item level into an added chance of summoning super hero 2, in hundredths of a percent,
 * stored in ItemMaster.Item16_MainSuperCreateRate2, then writes a description into the
 * ItemContent.
 */
using UnityEngine;

public class ItemObject16 : MonoBehaviour, ItemInterface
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
        // 最大で15%

        int rate = level * 5;
        // The cap of 1500 (15.00%) is reached at level 300. Level 7 gives 35, shown as 0.35%.
        if (rate > 1500)
        {
            rate = 1500;
        }
        ItemMaster.Item16_MainSuperCreateRate2 = rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the chance of summoning the super hero 2 +" + (rate / 100f).ToString("F2") + "%";
        }
        else
        {
            disc = "It raises the chance of summoning the super hero 2 +" + (rate / 100f).ToString("F2") + "%";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者2の出現率を" + (rate / 100f).ToString("F2") + "%アップ。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
