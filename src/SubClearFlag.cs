/*
 * On the first MyUnit or SubUnit contact, marks the sub stage cleared, resets the hero count and
 * treasure slots, and shows the clear effect.
 */
using UnityEngine;

public class SubClearFlag : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "MyUnit" || col.tag == "SubUnit")
        {
            if (!GameMaster.isSubStageCleared)
            {
                Header.heroCount = 0;
                // Slots 1-3 go back to 0, so TreasureObject.SubTreasureInit rolls a fresh rarity
                // for them.
                SavableSingleton<SaveData>.Instance.selectTreasureImageList[1] = 0;
                SavableSingleton<SaveData>.Instance.selectTreasureImageList[2] = 0;
                SavableSingleton<SaveData>.Instance.selectTreasureImageList[3] = 0;
                GameMaster.isSubStageCleared = true;
                FindObjectOfType<GameMaster>().ShowClearEffect();
            }
        }

    }
}
