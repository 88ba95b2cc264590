/*
 * Turns an item level into an added chance of summoning super hero 1, in hundredths of a percent,
 * stored in ItemMaster.Item15_MainSuperCreateRate1, then writes a description into the
 * ItemContent.
 */
using UnityEngine;

public class ItemObject15 : MonoBehaviour, ItemInterface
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

        int rate = level * 10;
        // The cap of 3000 (30.00%) is reached at level 300. Level 25 gives 250, shown as 2.50%.
        if (rate > 3000)
        {
            rate = 3000;
        }
        ItemMaster.Item15_MainSuperCreateRate1 = rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the chance of summoning the super hero 1 +" + (rate / 100f).ToString("F2") + "%";
        }
        else
        {
            disc = "It raises the chance of summoning the super hero 1 +" + (rate / 100f).ToString("F2") + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者1の出現率を" + (rate / 100f).ToString("F2") + "%アップ。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
