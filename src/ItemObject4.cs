/*
 * Item effect that raises the hero's move speed: UseItem stores a speed bonus in ItemMaster,
 * writes a fixed description to the sibling ItemContent, then calls Init on the ContentUnit of
 * HeroContent.
 */
using UnityEngine;

public class ItemObject4 : MonoBehaviour, ItemInterface
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    public GameObject HeroContent;

    public void UseItem(int level)
    {
        if (level > 200)
        {
            level = 200;
        }

        // Level is capped at 200 and each level adds 0.05, so the bonus peaks at 10.
        ItemMaster.Item4_MainMoveSpeed = level * 0.05f;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "I'll in accordance with the moving speed of the hero on the level .";
        }
        else
        {
            disc = "I'll in accordance with the moving speed of the hero on the level .";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "勇者の移動速度をレベルに応じてアップ";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;

        HeroContent.GetComponent<ContentUnit>().Init();
    }
}
