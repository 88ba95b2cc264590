/*
 * Turns an item level into the sub-enemy healing divisor stored in
 * ItemMaster.Item12_SubEnemyHeelingPower, then writes a description of the resulting heal into the
 * ItemContent.
 */
using UnityEngine;

public class ItemObject12 : MonoBehaviour, ItemInterface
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
        // The power is 100 plus 10 per level. Level 0 gives 100, so a 10.0% heal; level 10 gives
        // 200, so 5.0%.
        ItemMaster.Item12_SubEnemyHeelingPower = 100 + level * 10;

        // 雑魚は一度に最大HPの 1000 / power % を回復する
        float heel = 1000f / ItemMaster.Item12_SubEnemyHeelingPower;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "The sub-enemy heals less. It heals " + heel.ToString("F1") + "% of its HP";
        }
        else
        {
            disc = "The sub-enemy heals less. It heals " + heel.ToString("F1") + "% of its HP";
        }

        // Japanese replaces the English text; every other language keeps English.
        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "雑魚の回復量を最大HPの" + heel.ToString("F1") + "%に下げる。";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
