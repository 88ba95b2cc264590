/*
 * Turns an item level into an added chance of summoning super hero 3, in hundredths of a percent,
 * stored in ItemMaster.Item17_MainSuperCreateRate3, then writes a description into the
 * ItemContent.
 */
using UnityEngine;

public class ItemObject17 : MonoBehaviour, ItemInterface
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
        // 最大で5%

        int rate = level * 1;
        // The cap of 500 (5.00%) is reached at level 500. Level 42 gives 42, shown as 0.42%.
        if (rate > 500)
        {
            rate = 500;
        }
        ItemMaster.Item17_MainSuperCreateRate3 = rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the chance of summoning the super hero 3 +" + (rate / 100f).ToString("F2") + "%";
        }
        else
        {
            disc = "It raises the chance of summoning the super hero 3 +" + (rate / 100f).ToString("F2") + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者3の出現率を" + (rate / 100f).ToString("F2") + "%アップ。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
