/*
 * Item effect that sets how many heroes one tap creates: UseItem stores level + 1 in ItemMaster,
 * copies it into SaveData.heroCreateAmount, then writes the description to the sibling
 * ItemContent.
 */
using UnityEngine;

public class ItemObject29 : MonoBehaviour, ItemInterface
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
        // Level 1 yields 2 heroes per tap; only the Japanese text shows the number.
        ItemMaster.Item29_HeroOneTapCreateAmount = level + 1;
        SavableSingleton<SaveData>.Instance.heroCreateAmount = ItemMaster.Item29_HeroOneTapCreateAmount;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "It increases the number of hero that is generated at a time.";
        }
        else
        {
            disc = "It increases the number of hero that is generated at a time.";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "一度に生成される勇者の数を" + ItemMaster.Item29_HeroOneTapCreateAmount + "体にする";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
