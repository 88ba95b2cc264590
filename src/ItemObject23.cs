/*
 * Item effect that adds to the maximum hero summon count: UseItem stores the clamped level in
 * ItemMaster and writes the description to the sibling ItemContent.
 */
using UnityEngine;

public class ItemObject23 : MonoBehaviour, ItemInterface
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
        // Levels above 50 count as 50; only the Japanese text shows the resulting number.
        if (level >= 50)
        {
            level = 50;
        }

        ItemMaster.Item23_HeroMaxAddAmount = level;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "Increase the maximum number of summoning hero .";
        }
        else
        {
            disc = "Increase the maximum number of summoning hero .";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "勇者の最大召喚数を" + level + "体増やす。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
