/*
 * Turns an item level into super hero 2's power, as an absolute percentage, stored in
 * ItemMaster.Item19_Super2_AbilityRate, then writes a matching description into the ItemContent.
 */
using UnityEngine;

public class ItemObject19 : MonoBehaviour, ItemInterface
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
        // The power starts at 2000 and adds 200 per level, so level 5 gives 3000, shown as 3000%.
        ItemMaster.Item19_Super2_AbilityRate = 2000 + level * 200;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the power of the super hero 2 to " + ItemMaster.Item19_Super2_AbilityRate + "%";
        }
        else
        {
            disc = "It raises the power of the super hero 2 to " + ItemMaster.Item19_Super2_AbilityRate + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "スーパー勇者2の能力を" + ItemMaster.Item19_Super2_AbilityRate + "%にする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
