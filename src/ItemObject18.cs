/*
 * Turns an item level into super hero 1's power, as an absolute percentage, stored in
 * ItemMaster.Item18_Super1_AbilityRate, then writes a matching description into the ItemContent.
 */
using UnityEngine;

public class ItemObject18 : MonoBehaviour, ItemInterface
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
        // The power starts at 500 and adds 100 per level, so level 3 gives 800, shown as 800%.
        ItemMaster.Item18_Super1_AbilityRate = 500 + level * 100;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the power of the super hero 1 to " + ItemMaster.Item18_Super1_AbilityRate + "%";
        }
        else
        {
            disc = "It raises the power of the super hero 1 to " + ItemMaster.Item18_Super1_AbilityRate + "%";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者1の能力を" + ItemMaster.Item18_Super1_AbilityRate + "%にする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
