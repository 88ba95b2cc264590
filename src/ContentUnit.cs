/*
 * Runs the main hero panel: Awake loads the normal hero and three super hero prefabs, takes the
 * status from the normal hero prefab's Character, registers one object pool per prefab in
 * GameMaster, and applies the 100/1000 multiplier labels for the saved level. Each frame the
 * level-up buttons are enabled against gold, and every fifth frame Init rebuilds status from the
 * saved hero level and refreshes the texts. Level-up handlers deduct gold, write the new level to
 * the save data and re-run Init. Spawning draws from the pools within the saved hero cap.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Numerics;

public class ContentUnit : MonoBehaviour {
    public GameObject levelUpButton, levelUpButtonLeft, levelUpButtonRight;
    [HideInInspector]
    public Text levelUpButtonCostText, levelUpButtonNameText;
    [HideInInspector]
    public Text leftButtonText, rightButtonText;
    [HideInInspector]
    public bool is1000over;
    [HideInInspector]
    public int magniInt = 10;

    public GameObject limitTextObject;
    public Transform mainCreatePoint;
    public GameObject unitImage;
    public Text unitNameText, unitLevelText, unitHpText, unitAtkText, unitSpeedText, costText;
    [HideInInspector]
    public Status status;
    GameObject hero;
    GameObject superHero1;
    GameObject superHero2;
    GameObject superHero3;
    bool  isInited;
    int initCount;
    static public bool isSubed = false;

    public Text plusHpText, plusAtkText, plusLeftText, plusRightText;

    /// <summary>
    /// Shows the hp and atk gain as the values CheckLevelUpStatusMain returns at index 0 and 1
    /// minus the current ones. ClosePlusText is invoked by name 1.3 seconds later, so renaming it
    /// breaks the auto-hide.
    /// </summary>
    public virtual void PressShowPlusText()
    {
        var nextStatus = status.CheckLevelUpStatusMain(status.level);

        plusHpText.text = "+ " + DamageText.DamageTextChanger(nextStatus[0] - status.hp);
        plusAtkText.text = "+ " + DamageText.DamageTextChanger(nextStatus[1] - status.atk);

        Invoke("ClosePlusText", 1.3f);
        plusHpText.gameObject.SetActive(true);
        plusAtkText.gameObject.SetActive(true);
    }

    public void ClosePlusText()
    {
        plusHpText.gameObject.SetActive(false);
        plusAtkText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Looks up child objects named "Text" and "TextName". Awake calls this before
    /// ChangeLevelUpButtonCheck, which writes to the left and right texts found here.
    /// </summary>
    public void GetButtonText()
    {
        levelUpButtonCostText = levelUpButton.transform.FindChild("Text").GetComponent<Text>();
        levelUpButtonNameText = levelUpButton.transform.FindChild("TextName").GetComponent<Text>();
        leftButtonText = levelUpButtonLeft.transform.FindChild("Text").GetComponent<Text>();
        rightButtonText = levelUpButtonRight.transform.FindChild("Text").GetComponent<Text>();
    }

    void Awake ( )
    {
        hero = Resources.Load<GameObject>("Hero/Yusha");
        superHero1 = Resources.Load<GameObject>("Hero/SuperYusha1");
        superHero2 = Resources.Load<GameObject>("Hero/SuperYusha2");
        superHero3 = Resources.Load<GameObject>("Hero/SuperYusha3");
        status = hero.GetComponent<Character>().status;
        GameMaster.heroPool = Pool.GetObjectPool(hero);
        GameMaster.superHeroPool1 = Pool.GetObjectPool(superHero1);
        GameMaster.superHeroPool2 = Pool.GetObjectPool(superHero2);
        GameMaster.superHeroPool3 = Pool.GetObjectPool(superHero3);
        GetButtonText();
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.heroLevel);
    }

    void Start ()
	{
        
        unitImage.GetComponent<Image>().sprite = hero.GetComponent<Character>().GetSpriteImage();
        Init();
	}

	void Update ()
	{
        CheckButtonEnable();

        initCount++;

        // Refreshes from save data every fifth frame. The counter resets on reaching 10005, the
        // first multiple of 5 above 10000.
        if(initCount%5 == 0)
        {
            Init();
            if(initCount > 10000)
            {
                initCount = 0;
            }
        }
	}

    virtual public void NewInit()
    {
    }

    /// <summary>
    /// Sets isInited, so CreaterUnit skips its own Init call afterwards.
    /// </summary>
    virtual public void Init ()
    {
        status.NewMainStatusInit(SavableSingleton<SaveData>.Instance.heroLevel);
        ContentInit(status);
        isInited = true;
    }

    virtual public void ContentInit ( Status status )
    {
        if(Application.systemLanguage != SystemLanguage.Japanese)
        {
            unitNameText.text = status.englishName;
        }
        else
        {
            unitNameText.text = status.unitName;
        }

        unitLevelText.text = "Lv." + status.level;
        unitHpText.text = DamageText.DamageTextChanger(status.hp);
        unitAtkText.text = DamageText.DamageTextChanger(status.atk);
        unitSpeedText.text = status.now_moveSpeed + "";
        costText.text = DamageText.DamageTextChanger(status.cost);
    }
		
    public void PressCreateButton()
    {
        // Each call checks the hero cap on its own, so the loop simply stops producing heroes once
        // the cap is reached.
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.heroCreateAmount; i++)
        {
            CreaterUnit();
        }
    }

    /// <summary>
    /// Moves a unit into the sub view: reparents it under t, renders it on the "Sub" sorting layer,
    /// and retags and re-layers it. ChangeMainContent below undoes this.
    /// </summary>
    static public void ChangeSubContent(GameObject g, Transform t)
    {
        if(g != null)
        {
            g.transform.SetParent(t.transform);
            var renderer = g.GetComponentInChildren<SpriteRenderer>();
            renderer.sortingLayerName = "Sub";
            renderer.sortingOrder = 1;
            g.transform.localPosition = new Vector3(t.transform.position.x, t.transform.position.y, 1);
            g.tag = "SubUnit";
            g.layer = LayerMask.NameToLayer("SubUnit");
        }
    }

    static public void ChangeMainContent(GameObject g, Transform t, SpriteRenderer s)
    {
        if(g != null)
        {
            g.transform.SetParent(GameMaster.heroPool.transform);
            s.sortingLayerName = "Main";
            s.sortingOrder = 1;

            g.transform.localPosition = t.position;
            g.tag = "MyUnit";
            g.layer = LayerMask.NameToLayer("MyUnit");
        }
    }

    public GameObject CreaterUnit()
    {
        if (GameMaster.isMainPlaying)
        {
            // The cap is the saved max amount plus two per level of ability 0 plus the item bonus.
            // A spawn is allowed only while the current hero count is below that cap.
            if (SavableSingleton<SaveData>.Instance.heroMaxAmount + SavableSingleton<SaveData>.Instance.abilityLevelList[0] * 2 + ItemMaster.Item23_HeroMaxAddAmount > Header.heroCount)
            {
                SoundManager.Instance.PlaySE(1);
                // The count is raised first and lowered again further down if no pooled instance
                // was available.
                Header.heroCount++;

                if(!isInited)
                {
                    Init();
                }

                // The rates are cumulative thresholds out of 10000. With item rates 100, 200 and
                // 300, rate3=100, rate2=300 and rate1=600. A roll of 600 or more spawns a normal
                // hero, 300 to 599 super 1, 100 to 299 super 2, and below 100 super 3. A roll
                // equal to a threshold goes to the earlier branch. With all rates 0, every roll
                // spawns a normal hero.
                int rate3 = ItemMaster.Item17_MainSuperCreateRate3;
                int rate2 = rate3 + ItemMaster.Item16_MainSuperCreateRate2;
                int rate1 = rate2 + ItemMaster.Item15_MainSuperCreateRate1;
                int rand = UnityEngine.Random.Range(0, 10000);

                GameObject newHero = null;

                if (rand < 10000 && rand >= rate1)
                {
                    newHero = GameMaster.heroPool.GetInstance();
                    if (newHero != null)
                    {
                        newHero.GetComponent<Character>().InstanceStatusInit(status);
                        newHero.transform.position = MakeRandomPoint(mainCreatePoint.position, 0.3f);
                        newHero.GetComponent<Character>().CharacterStageInit(100);
                    }
                }
                else if (rand <= rate1 && rand >= rate2)
                {
                    newHero = GameMaster.superHeroPool1.GetInstance();
                    if (newHero != null)
                    {
                        newHero.GetComponent<Character>().InstanceStatusSpecialInit(status, ItemMaster.Item18_Super1_AbilityRate);
                        newHero.transform.position = MakeRandomPoint(mainCreatePoint.position, 0.3f);
                        newHero.GetComponent<Character>().CharacterStageInit(100);
                    }
                }
                else if (rand <= rate2 && rand >= rate3)
                {
                    newHero = GameMaster.superHeroPool2.GetInstance();
                    if (newHero != null)
                    {
                        newHero.GetComponent<Character>().InstanceStatusSpecialInit(status, ItemMaster.Item19_Super2_AbilityRate);
                        newHero.transform.position = MakeRandomPoint(mainCreatePoint.position, 0.3f);
                        newHero.GetComponent<Character>().CharacterStageInit(100);
                    }
                }
                else
                {
                    newHero = GameMaster.superHeroPool3.GetInstance();
                    if (newHero != null)
                    {
                        newHero.GetComponent<Character>().InstanceStatusGODInit(status, ItemMaster.Item20_Super3_AbilityRate);
                        newHero.transform.position = MakeRandomPoint(mainCreatePoint.position, 0.3f);
                        newHero.GetComponent<Character>().CharacterStageInit(100);
                    }
                }

                // The spawn effect appears only in the main view, placed at the new hero and drawn
                // at order 3 on the "Main" layer.
                if(!isSubed)
                {
                    var createEffect = GameMaster.createPool.GetInstance();
                    if (createEffect != null && newHero != null)
                    {
                        createEffect.transform.position = newHero.transform.position;

                        var renderer = createEffect.GetComponentInChildren<SpriteRenderer>();
                        renderer.sortingLayerName = "Main";
                        renderer.sortingOrder = 3;
                    }
                }

                if (newHero != null)
                {
                    newHero.GetComponent<Character>().isAlive = true;
                }
                else
                {
                    Header.heroCount--;
                }
                return newHero;
            }
            else
            {
                limitTextObject.SetActive(true);
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// At level 1000 or more the multipliers switch to 100 and 1000 for good. Nothing here switches
    /// them back, so below 1000 magniInt keeps its current value.
    /// </summary>
    virtual public void ChangeLevelUpButtonCheck(int nowLevel)
    {
        if(nowLevel >= 1000)
        {
            leftButtonText.text = "x100" ;
            rightButtonText.text = "x1000";
            magniInt = 100;
            is1000over = true;
        }
        else
        {

        }
    }

    virtual public void UnitLevelUp()
    {
        SoundManager.Instance.PlaySE(2);

        // Pays status.cost for the current level before the level is raised and the status is
        // recalculated.
        Header.AddGold(-status.cost );
        SavableSingleton<SaveData>.Instance.heroLevel++;

        status.MainUnitLevelUp(SavableSingleton<SaveData>.Instance.heroLevel);
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.heroLevel);
        CheckLevelUpButton(false);
        Init();
    }
    
    virtual public void UnitSuperLevelUpLeft()
    {
        SoundManager.Instance.PlaySE(2);

        SavableSingleton<SaveData>.Instance.heroLevel  = CalcSuperLevelUp(magniInt);

        CheckLevelUpButton(false);
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.heroLevel);
        Init();
    }

    virtual public void UnitSuperLevelUpRight()
    {
        SoundManager.Instance.PlaySE(2);

        SavableSingleton<SaveData>.Instance.heroLevel = CalcSuperLevelUp(magniInt * 10);

        CheckLevelUpButton(false);
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.heroLevel);
        Init();
    }

    /// <summary>
    /// Buys as many single levels as gold allows. It rereads status.cost after each
    /// MainUnitLevelUp, so the price can change per level. Gold is deducted once at the end, and
    /// the reached level is returned for the caller to store.
    /// </summary>
    virtual public int CalcLimitLevelUp()
    {
        BigInteger cost = new BigInteger();

        int level = status.level;

        while (cost + status.cost <= SavableSingleton<SaveData>.Instance.gold)
        {
            cost += status.cost;
            status.MainUnitLevelUp(level + 1);//ここでは所持金額は引かず。レベル上がったことだけに使用
            level++;
        }

        Header.AddGold(-cost);

        return level;
    }

    virtual public int CalcSuperLevelUp( int amount )
    {
        BigInteger cost = new BigInteger();
        int level = status.level ;

        // Caps the run at the next multiple of amount. Level 37 with amount 10 gives surloop 7,
        // lastloop 3 and max 40. Level 40 gives surloop 0 and max 50, a full step. The loop stops
        // earlier if gold runs out.
        int surloop = level % amount;
        int lastloop =  amount - surloop;

        for (int max = (level + lastloop); level < max && cost + status.cost <= SavableSingleton<SaveData>.Instance.gold; level++)
        {
            cost += status.cost;
            status.MainUnitLevelUp(level + 1);//ここでは所持金額は引かず。レベル上がったことだけに使用
        }

        Header.AddGold(-cost);

        return level;
    }

    /// <summary>
    /// All three buttons are enabled from the price of one level. The left button appears from
    /// level 10 and the right one from level 100.
    /// </summary>
    virtual public void CheckButtonEnable()
    {
        if(status.cost > SavableSingleton<SaveData>.Instance.gold)
        {
            CheckLevelUpButton(false);
        }
        else
        {
            CheckLevelUpButton(true);
        }

        if(status.level < 10)
        {
            levelUpButtonLeft.SetActive(false);
            levelUpButtonRight.SetActive(false);
        }
        else if(status.level < 100)
        {
            levelUpButtonLeft.SetActive(true);
            levelUpButtonRight.SetActive(false);
        }
        else
        {
            levelUpButtonLeft.SetActive(true);
            levelUpButtonRight.SetActive(true);
        }
    }

    public void CheckLevelUpButton ( bool b )
    {
        levelUpButton.GetComponent<Button>().interactable = b;
        levelUpButtonLeft.GetComponent<Button>().interactable = b;
        levelUpButtonRight.GetComponent<Button>().interactable = b;
    }

    static public Vector3 MakeRandomPoint( Vector3 pos , float hani)
    {
        // Jitters only x, by up to hani either way; y and z stay as given.
        return new Vector3( pos.x + UnityEngine.Random.Range(-hani , hani) , pos.y , pos.z );
    }

    public void PressTwieetButton()
    {
        var kyougokuUrl = "https://play.google.com/store/apps/details?id=com.ralbevia.sekaisen";

        // Builds a share message with the current hero level, the store link and a hashtag, then
        // passes it to SocialWorker.CreateChooser.
        string message = ( "インフレ系タップゲームの世界線勇者で遊んでます。現在の勇者のレベルは" + status.level +"\n" + kyougokuUrl + "\n #世界線勇者");

        SWorker.SocialWorker.CreateChooser(message, string.Empty, null);
    }
}
