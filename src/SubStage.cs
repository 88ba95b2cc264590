/*
 * Sets up one sub stage panel: StageInit records the stage's position 1-10 within its group of
 * ten, re-rolls each sub enemy's sprite and status, and passes the stage to its treasure box. The
 * panel's child button calls CreateMainUnit, which spawns heroCreateAmount units in the sub area
 * on the row for that position. StageInit must run first, because CreateMainUnit uses the s_num it
 * sets.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
public class SubStage : MonoBehaviour {
    public Transform[] subEnemyList;
    public GameObject treasureObject;
    private Button createButton;
    private int count;
    private Text stageNumText;
    private int s_num;
    void Awake()
    {
        createButton = transform.FindChild("MainUnitCreateButton").GetComponent<Button>();
        stageNumText = transform.FindChild("Text").GetComponent<Text>();
    }
	// Use this for initialization
	void Start () {
        createButton.onClick.AddListener(CreateMainUnit);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Counts presses and logs the running total.
    /// </summary>
    public void TestButton()
    {
        count++;
        Debug.Log("押した" + count);
    }
    public void CreateMainUnit()
    {
        // ContentUnit.isSubed is true only while this spawn loop runs.
        ContentUnit.isSubed = true;
        for(int i = 0;i < SavableSingleton<SaveData>.Instance.heroCreateAmount;i++)
        {
            GameObject mainObj = GameMaster.static_contentUnit.CreaterUnit();
            // Rows are 220 units apart: s_num 3 puts units 440 below the create point and 50 to
            // its right.
            Vector2 createPos = new Vector2(GameMaster.subCreatePoint.position.x + 50, GameMaster.subCreatePoint.position.y - (s_num - 1) * 220);
            ContentUnit.ChangeSubContent(mainObj, GameMaster.subCreatePoint);
            if (mainObj != null)
            {
                mainObj.transform.localPosition = createPos;
                mainObj.GetComponent<Character>().CharacterStageInit(s_num - 1);
                GameObject effect = GameMaster.createPool.GetInstance();
                if (effect != null)
                {
                    SpriteRenderer sr = effect.GetComponentInChildren<SpriteRenderer>();
                    // The spawn effect is drawn on the Sub layer at order 3, under the sub effect
                    // canvas.
                    sr.sortingLayerName = "Sub";
                    sr.sortingOrder = 3;
                    effect.transform.SetParent(GameMaster.subEffectCanvas);
                    effect.transform.position = mainObj.transform.position;
                }
            }
        }
        ContentUnit.isSubed = false;
    }
    public void StageInit(int stageNum)
    {
        stageNumText.text = string.Empty + stageNum;
        // Maps a stage to 1..10 within its group: 23 gives 3, 20 gives 10.
        s_num = stageNum % 10;
        if (s_num == 0)
            s_num = 10;
        SetSubEnemy(stageNum);
        if(treasureObject != null)
            treasureObject.GetComponent<TreasureObject>().SubTreasureInit(stageNum);
    }
    void SetSubEnemy(int stageNum)
    {
        for(int i=0;i<subEnemyList.Length;i++)
        {
            // Random.Range with ints excludes the upper bound, so this is 0..99; a roll below the
            // item rate swaps in the 999 sprite and the treasure status.
            int randCount = Random.Range(0, 100);
            if(randCount < ItemMaster.Item21_SubEnemyChangeTreasureRate)
            {
                subEnemyList[i].GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("SubEnemy/999");
                subEnemyList[i].GetComponent<SubEnemy>().status.SubEnemyStatusInit(stageNum + i, true);
            }
            else
            {
                // This local s_num shadows the field and holds the stage's place within the
                // current main stage: nowMainStage 3 with stageNum 28 gives 8.
                int s_num = stageNum - (SavableSingleton<SaveData>.Instance.nowMainStage - 1) * 10;
                string path = "000";
                
                // Places up to 7 draw from sprites 000-051, places 8 and 9 from 300-320, and any
                // other place from a fixed sequence.
                if (s_num <= 7)
                {
                    int rand = Random.Range(0, 52);
                    path = string.Format("SubEnemy/{0:000}", rand);
                }
                else if (s_num == 8 || s_num == 9)
                {
                    int rand = Random.Range(300, 321);
                    path = string.Format("SubEnemy/{0:000}", rand);
                }
                else
                {
                    // Example: nowMainStage 3 and i 0 give (9 - 3 + 0) % 114 + 500 = 506,
                    // formatted as SubEnemy/506.
                    path = string.Format("SubEnemy/{0:000}", ((SavableSingleton<SaveData>.Instance.nowMainStage * 3) - 3 + i) % 114 + 500);
                }
                subEnemyList[i].GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(path);
                // Each enemy's status level is offset by its slot, stageNum + i.
                subEnemyList[i].GetComponent<SubEnemy>().status.SubEnemyStatusInit(stageNum + i, false);
            }
            subEnemyList[i].GetComponent<SubEnemy>().SubEnemyInit();
        }
    }
}
