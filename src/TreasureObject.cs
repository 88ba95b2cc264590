/*
 * Manages one treasure box whose state is kept in selectTreasureImageList[objectIndex]: 0 unused,
 * 1-4 a rolled rarity not yet taken, -1 taken. TreasureInit and SubTreasureInit restore a saved
 * rarity or roll and save a new one, then pick treasureNumber and the matching sprite from
 * ItemMaster.treasureImageList. GetTreasureObject records the contents in haveTreasureList and
 * marks the slot taken. isBeforeGet keeps a box from being collected twice.
 */
using UnityEngine;

public class TreasureObject : MonoBehaviour {
    public int objectIndex;
    [HideInInspector]
    public int treasureNumber;
    private int rareRate;
    private ItemMaster itemMaster;
    private SpriteRenderer sr;
    private GameObject getAnimObject;
    public bool isBeforeGet;
	// Use this for initialization
    void Awake()
    {
        itemMaster = FindObjectOfType<ItemMaster>();
        sr = transform.FindChild("TreasureImage").GetComponent<SpriteRenderer>();
        getAnimObject = Resources.Load<GameObject>("Treasure/TreasureGet");
    }
	void Start () {
	
	}
    void Update()
    {
        
    }
    public void TreasureInit()
    {
        //主箱のステージ番号
        int basePoint = SavableSingleton<SaveData>.Instance.nowMainStage;
        //すでに主箱配置使用券が使われているかどうか(0:未使用 1~4:未取得 -1:取得済み)
        int checkCount = SavableSingleton<SaveData>.Instance.selectTreasureImageList[objectIndex];
        // The main-stage version rolls only rarities 2-4, and any value not above zero, including
        // -1, leads to a fresh roll here.
        if (checkCount > 0)
        {
            //主箱配置券が使われている状態
            //rareRateに上記の値を格納
            rareRate = checkCount;
            gameObject.SetActive(true);
            SelectTreasureNumberMain();
            // rareRate 1-4 maps to sprite index 0-3.
            sr.sprite = itemMaster.treasureImageList[rareRate - 1];
        }
        else
        {
            gameObject.SetActive(true);
            //主箱のレアリティを設定
            SetTreasureRareRate();
            //主箱内の内容物の番号を決定
            SelectTreasureNumberMain();
            //決定したレアリティ1~4をSaveData内に格納
            SavableSingleton<SaveData>.Instance.selectTreasureImageList[objectIndex] = rareRate;
            sr.sprite = itemMaster.treasureImageList[rareRate - 1];

        }
        // SubTreasreEnemy collects the box only while this is true.
        isBeforeGet = true;

    }
    public void SubTreasureInit(int nowSubStage)
    {
        int basePoint = SavableSingleton<SaveData>.Instance.selectTreasureImageList[objectIndex];
        if (basePoint > 0)
        {
            rareRate = basePoint;
            gameObject.SetActive(true);
            SelectTreasureNumber();
            sr.sprite = itemMaster.treasureImageList[rareRate - 1];
            isBeforeGet = true;
        }
        else if (basePoint == 0)
        {
            gameObject.SetActive(true);
            SetSubTreasureRareRate();
            SelectTreasureNumber();
            SavableSingleton<SaveData>.Instance.selectTreasureImageList[objectIndex] = rareRate;
            sr.sprite = itemMaster.treasureImageList[rareRate - 1];
            isBeforeGet = true;
        }
        else
        {
            // A value of -1 means the box was already taken, so it stays hidden.
            gameObject.SetActive(false);
            isBeforeGet = false;
        }

        
    }
    public void GetTreasureObject()
    {
        Instantiate(getAnimObject);
        sr.sprite = itemMaster.treasureImageList[rareRate - 1];
        // Marks the slot taken, so SubTreasureInit hides the box next time.
        SavableSingleton<SaveData>.Instance.selectTreasureImageList[objectIndex] = -1;
        SavableSingleton<SaveData>.Instance.haveTreasureList.Add(treasureNumber);
        itemMaster.itemGetButtonObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectTreasureNumberMain()
    {
        // int Random.Range excludes its maximum: rarity 4 gives 20-29, rarity 3 gives 10-19, any
        // other rarity 0-9.
        if (rareRate == 4)
        {
            treasureNumber = Random.Range(20, 30);
        }
        else if (rareRate == 3)
        {
            treasureNumber = Random.Range(10, 20);
        }
        else
        {
            treasureNumber = Random.Range(0, 10);
        }
    }
    void SelectTreasureNumber()
    {

        if (rareRate == 4)
        {
            treasureNumber = Random.Range(20, 30);
        }
        else if (rareRate == 3)
        {
            treasureNumber = Random.Range(10, 20);
        }
        else if (rareRate == 2)
        {
            // Rarity 2 yields 0-9 with a 90 percent chance and 109 otherwise; rarity 1 always
            // yields 100.
            int rand = Random.Range(0, 100);
            if (rand < 90)
                treasureNumber = Random.Range(0, 10);
            else
                treasureNumber = 109;
        }
        else
        {
            treasureNumber = 100;
        }
    }
    void SetTreasureRareRate()
    {
        
        // The pool shrinks as nowSubStage grows, floored at 50, which raises the share of rare
        // results: at 0 the roll is 0-999, giving 31/1000 rarity 4, 270/1000 rarity 3 and the rest
        // rarity 2; at 700 or more nothing reaches rarity 2.
        int randCount = 1000 - SavableSingleton<SaveData>.Instance.nowSubStage;
        if (randCount < 50)
            randCount = 50;
        int staticCount = Random.Range(0, randCount);
        if (staticCount <= 30)
        {
            rareRate = 4;
        }
        else if (staticCount <= 300 && staticCount > 30)
        {
            rareRate = 3;
        }
        else
        {
            rareRate = 2;
        }
    }

    void SetSubTreasureRareRate()
    {
        // Same pool with tighter bands: at nowSubStage 0 it gives 21/1000 rarity 4, 80/1000 rarity
        // 3, 400/1000 rarity 2 and the rest rarity 1; at 950 or more the 50-wide pool gives only
        // rarity 4 (21/50) or rarity 3.
        int randCount = 1000 - SavableSingleton<SaveData>.Instance.nowSubStage;
        if (randCount < 50)
            randCount = 50;
        int staticCount = Random.Range(0, randCount);
        if (staticCount <= 20)
        {
            rareRate = 4;
        }
        else if (staticCount <= 100 && staticCount > 20)
        {
            rareRate = 3;
        }
        else if (staticCount <= 500 && staticCount > 100)
        {
            rareRate = 2;
        }
        else
        {
            rareRate = 1;
        }
    }
}
