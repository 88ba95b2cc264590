/*
 * Turns an item level and the saved friend count into a hero HP bonus stored in
 * ItemMaster.Item11_FriendAmountPower, then writes a matching description into the ItemContent.
 */
using UnityEngine;

public class ItemObject11 : MonoBehaviour, ItemInterface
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
        // The friend count is read only when this runs. With 12 friends at level 3 the rate is 36,
        // so 136 is stored.
        int rate = SavableSingleton<SaveData>.Instance.allFriendCount * level;

        ItemMaster.Item11_FriendAmountPower = 100 + rate;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It raises the HP of the hero by the number of Warriars +" + rate + "%";
        }
        else
        {
            disc = "It raises the HP of the hero by the number of Warriars +" + rate + "%";
        }

        // Only a Japanese system language swaps in the Japanese text.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "仲間の数に応じて勇者のHPを" + rate + "%アップする。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
