/*
 * Item effect that raises allies' move speed: UseItem stores a level-based bonus in ItemMaster and
 * writes a fixed description, without the number, to the sibling ItemContent.
 */
using UnityEngine;

public class ItemObject5 : MonoBehaviour, ItemInterface
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


    public void UseItem(int level)
    {
        if (level > 200)
        {
            level = 200;
        }

        // Level is capped at 200 first, so the bonus is 0.05 per level up to 10; level 40 gives 2.
        ItemMaster.Item5_SubMoveSpeed = level * 0.05f;

        string disc = string.Empty;
        if (Application.systemLanguage == SystemLanguage.English)
        {
            disc = "I'll in accordance with the moving speed of the Warriars on the level .";
        }
        else
        {
            disc = "I'll in accordance with the moving speed of the Warriars on the level .";
        }

        if (disc == string.Empty || Application.systemLanguage == SystemLanguage.Japanese)
        {
            disc = "仲間の移動速度をレベルに応じてアップ";
        }
        GetComponent<ItemContent>().itemDisc.text = disc;
    }
}
