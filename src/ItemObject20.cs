/*
 * Turns an item level into super hero 3's power, as an absolute percentage, stored in
 * ItemMaster.Item20_Super3_AbilityRate, then writes a matching description into the ItemContent.
 */
using UnityEngine;

public class ItemObject20 : MonoBehaviour, ItemInterface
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
        // The power starts at 10000 and adds 1000 per level, so level 2 gives 12000, shown as
        // 12000%.
        ItemMaster.Item20_Super3_AbilityRate = 10000 + level * 1000;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the power of the super hero 3 to " + ItemMaster.Item20_Super3_AbilityRate + "%";
        }
        else
        {
            disc = "It raises the power of the super hero 3 to " + ItemMaster.Item20_Super3_AbilityRate + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者3の能力を" + ItemMaster.Item20_Super3_AbilityRate + "%にする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
