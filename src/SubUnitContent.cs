/*
 * Controls one sub unit's row in the unit list: unlocking and leveling it with gold, showing its
 * stats and spawn interval, and spawning copies into the sub area while its isYasumi flag is off.
 * Per-unit state lives in the saved subUnitStatusList at unitIndex, which is taken from the
 * Character on subUnitObject. CallInitOfParent wires components and restores that state. Update
 * then refreshes stats every other SubUnitMaster frame and drives CreateCheck, which fills the
 * progress bar and calls Create each time another full createInterval has passed. Level-ups charge
 * gold through Header.AddGold and re-run ContentInit.
 */
using UnityEngine;
using System.Numerics;

public class SubUnitContent : ContentUnit {
    private UnityEngine.UI.Text intervalText;
    public GameObject createBar;
    public GameObject infoClosePanel;
    public GameObject newImage;
    private RectTransform barTransform;
    public GameObject subUnitObject;
    private int unitIndex;
    private Sprite[] imageList;
    private Character thisCharacter;
    private UnityEngine.UI.Image unitImageImage;
    [HideInInspector]
    public float createInterval = 10f;
    /// <summary>
    /// Number of the next spawn; spawn n is due when createTimer reaches n * createInterval.
    /// </summary>
    private int createCount = 1;
    private float timer;
    private float createTimer;
    public GameObject YasumiPanel;
    private bool isYasumi;
    /// <summary>
    /// Black tint for units not yet opened; openColor is used once a unit is opened.
    /// </summary>
    private static Color closeColor = new Color(0, 0, 0);
    private static Color openColor = new Color(255,255,255);
    /// <summary>
    /// Toggles the flag and mirrors it to createBool, which is 1 when the flag is set; a set flag
    /// turns the unit image 90 degrees, shows YasumiPanel and stops Update from advancing the spawn
    /// timers.
    /// </summary>
    public void ChangeYasumi()
    {
        if (isYasumi)
        {
            isYasumi = false;
            unitImage.transform.rotation = Quaternion.Euler(0, 0, 0);
            YasumiPanel.SetActive(false);
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].createBool = 0;
        }
        else
        {
            isYasumi = true;
            unitImage.transform.rotation = Quaternion.Euler(0, 0, 90);
            YasumiPanel.SetActive(true);
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].createBool = 1;
        }
    }
    
    void Awake()
    {
        GetButtonText();
    }

    // Use this for initialization
    void Start()
    {
		CallInitOfParent();
    }
    public override void PressShowPlusText()
    {
        // Preview of the next level's gain: next-level HP and ATK minus the current values,
        // formatted by DamageText; ClosePlusText is invoked 1.3 s later.
        BigInteger[] nextStatus = status.CheckLevelUpStatusSub(unitIndex, status.level);
        plusHpText.text = "+ " + DamageText.DamageTextChanger(nextStatus[0] - status.hp);
        plusAtkText.text = "+ " + DamageText.DamageTextChanger(nextStatus[1] - status.atk);
        Invoke("ClosePlusText", 1.3f);
        plusHpText.gameObject.SetActive(true);
        plusAtkText.gameObject.SetActive(true);
    }
    /// <summary>
    /// Runs from this object's Start and from SubUnitMaster.GetChild; it must run before Update,
    /// which uses the status and unitIndex set here.
    /// </summary>
    public void CallInitOfParent()
    {
        unitImageImage = unitImage.GetComponent<UnityEngine.UI.Image>();
        imageList = subUnitObject.GetComponent<Character>().imageList;
        barTransform = createBar.GetComponent<RectTransform>();
        intervalText = transform.FindChild("UnitSubBG/IntervalText").GetComponent<UnityEngine.UI.Text>();
        status = subUnitObject.GetComponent<Character>().status;
        unitIndex = status.unitIndex;
        newImage.SetActive(false);
        // A null save slot throws during setup; the catch installs a fresh SubUnitSaveStatus, and
        // Init then runs on a later Update.
        try
        {
            GetButtonText();
            ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
            Init();
        }
        catch (System.NullReferenceException)
        {
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex] = new SubUnitSaveStatus();
        }
        // ChangeYasumi toggles, so the flag is first set to the opposite of the saved createBool;
        // a saved 1 ends with the flag set, any other value with it clear.
        if (SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].createBool == 1)
        {
            isYasumi = false;
            ChangeYasumi();
        }
        else
        {
            isYasumi = true;
            ChangeYasumi();
        }
        // The ability level is a percent discount: interval 10 with level 20 gives 10 - 2 = 8
        // seconds, and level 100 or more gives 0 or less.
        createInterval =
                status.createInterval - (SavableSingleton<SaveData>.Instance.abilityLevelList[1] / 100.0f * status.createInterval);
        unitImageImage.sprite = subUnitObject.GetComponent<Character>().GetSpriteImage();
    }

    // Update is called once per frame
    void Update () {

        // count grows by one each SubUnitMaster frame, so stats and buttons refresh every second
        // frame.
        if (SubUnitMaster.count % 2 == 0)
        {
            status.NewSubStatusInit(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
            Init();
        }
        if (!isYasumi)
        {
            timer += Time.deltaTime;
            createTimer += Time.deltaTime;
            // Checks 40 times per interval, so an 8 s interval is sampled every 0.2 s. createTimer
            // is never reset and keeps the total time spent active.
            if (timer > createInterval / 40.0f)
            {
                timer = 0f;
                CreateCheck(createTimer);
            }
        }
	}
    public override void Init()
    {
        
        status.NewSubStatusInit(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
        ContentInit(status);
        CheckButtonEnable();
    }
    public override void ContentInit(Status status)
    {
        base.ContentInit(status);
        unitLevelText.text = "Lv." + status.level;
        if (SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].isOpendBool)
        {
            infoClosePanel.SetActive(false);
            unitImageImage.color = openColor;
            newImage.SetActive(false);
        }
        else
        {
            infoClosePanel.SetActive(true);
            unitImageImage.color = closeColor;
        }

        // Units beyond the unlocked maximum are hidden and set SubUnitMaster.isLimited; the return
        // leaves the interval text untouched.
        if (unitIndex > SavableSingleton<SaveData>.Instance.subUnitMaxIndex)
        {
            gameObject.SetActive(false);
            SubUnitMaster.isLimited = true;
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }
        createInterval =
        status.createInterval - (SavableSingleton<SaveData>.Instance.abilityLevelList[1] / 100.0f * status.createInterval);
        // A discount of 100 percent or more shows MAX SPEED; otherwise the interval shows with one
        // decimal, so 8 gives 8.0 sec.
        if (createInterval <= 0)
        {
            intervalText.text = "MAX SPEED";
        }
        else
        {
            intervalText.text = createInterval.ToString("F1") + " sec";
        }
    }
    public void CreateCheck(float timer)
    {
        // Fraction of the current interval still to go, (createCount * createInterval - timer) /
        // createInterval: interval 8, createCount 2 and timer 10 give 0.75. Overdue values are
        // clamped to 0.
        float rate = (-(timer - (createCount * createInterval)) / createInterval);
        
        if (rate < 0)
            rate = 0f;
        barTransform.localScale = new Vector3(rate, 1f, 1f);
        // At most one spawn per call, even if several intervals have passed; locked units still
        // advance createCount but spawn nothing.
        if (timer >= createInterval * createCount)
        {
            createCount++;
            if (SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].isOpendBool)
            {
                Create();
            }
        }
    }
    public void Create()
    {

        // Refreshes the texts and recomputes createInterval from status before each spawn.
        ContentInit(status);
        Header.subCount++;
        // Takes an object from the pool SubUnitMaster builds; when the pool returns null, no unit
        // or effect appears.
        GameObject obj = GameMaster.subUnitPool.GetInstance();
        if (obj != null)
        {

            // The SubUnit tag is what SubClearFlag and SubRight test on contact; the unit is drawn
            // on the Sub sorting layer.
            obj.tag = "SubUnit";
            obj.layer = LayerMask.NameToLayer("SubUnit");
            SpriteRenderer sr = obj.GetComponentInChildren<SpriteRenderer>();
            sr.sortingLayerName = "Sub";
            sr.sortingOrder = 1;
            obj.transform.SetParent(GameMaster.subCreatePoint);
            obj.transform.position = ContentUnit.MakeRandomPoint(GameMaster.subCreatePoint.position, 0.3f);
            Character character = obj.GetComponent<Character>();
            character.imageList = imageList;
            character.isAlive = true;
            character.isHited = false;
            GameObject effect = GameMaster.createPool.GetInstance();
            if (effect != null)
            {
                effect.transform.SetParent(GameMaster.subEffectCanvas);
                effect.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "SubText";
                effect.transform.position = obj.transform.position;
            }
            // Status is applied last, after parenting and placement, from this row's status.
            obj.GetComponent<Character>().InstanceStatusInit(status);

        }
    }
    public override void UnitLevelUp()
    {
        SoundManager.Instance.PlaySE(2);
        // The cost is charged before the level changes, at the current level's price.
        Header.AddGold(-subUnitObject.GetComponent<Character>().status.cost);
        if (!SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].isOpendBool)
        {
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level = 1;
            // Opening a unit raises the maximum index to the next unit and activates that row
            // through OpenSubUnit, so units unlock one after another.
            SavableSingleton<SaveData>.Instance.subUnitMaxIndex = status.unitIndex + 1;
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].isOpendBool = true;
            SavableSingleton<SaveData>.Instance.allFriendCount++;
            infoClosePanel.SetActive(false);
            status.SubUnitLevelUp(unitIndex, 1);
            newImage.SetActive(false);
            FooterContents.footerButtonNewBool[1] = false;
            SubUnitMaster.parentScroll.SetParentHeightSubUnit();
            SubUnitMaster.OpenSubUnit(unitIndex + 1);
        }
        else
        {
            SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level += 1;
            status.SubUnitLevelUp(unitIndex, SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
        }
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
        ContentInit(status);
        // The button stays disabled until CheckButtonEnable runs on a later Init.
        CheckLevelUpButton(false);
    }
    public override void UnitSuperLevelUpLeft()
    {
        SoundManager.Instance.PlaySE(2);
        // The left button buys up to the next multiple of magniInt and the right button up to the
        // next multiple of ten times it, as far as gold allows.
        SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level = CalcSuperLevelUp(this.magniInt);
        CheckLevelUpButton(false);
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
    }
    public override void UnitSuperLevelUpRight()
    {
        SoundManager.Instance.PlaySE(2);
        SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level = CalcSuperLevelUp(this.magniInt * 10);
        CheckLevelUpButton(false);
        ChangeLevelUpButtonCheck(SavableSingleton<SaveData>.Instance.subUnitStatusList[unitIndex].level);
    }
    public override int CalcLimitLevelUp()
    {
        // Buys levels one at a time while the running total plus the current cost fits in gold,
        // reading status.cost again after each SubUnitLevelUp; gold is charged once at the end and
        // the level reached is returned.
        BigInteger amountCost = new BigInteger();
        int i = status.level;
        while (amountCost + status.cost <= SavableSingleton<SaveData>.Instance.gold)
        {
            amountCost += status.cost;
            status.SubUnitLevelUp(unitIndex, i + 1);
            i = i + 1;
        }
        Header.AddGold(-amountCost);
        return i;
    }
    public override int CalcSuperLevelUp(int amount)
    {
        BigInteger amountCost = new BigInteger();
        int i = status.level;
        // Caps at the next multiple of amount above the current level: level 23 with amount 10
        // allows 7 levels, up to 30, and level 30 allows 10, up to 40. amount must be nonzero or
        // the modulo throws.
        int mod = i % amount;
        int rLimit = amount - mod;
        int limit = i + rLimit;
        while (i < limit && amountCost + status.cost <= SavableSingleton<SaveData>.Instance.gold)
        {
            amountCost += status.cost;
            status.SubUnitLevelUp(unitIndex, i + 1);
            i = i + 1;
        }
        Header.AddGold(-amountCost);
        return i;
    }
    public void CreateSpeedUp()
    {
        // Moves spawning to a repeating Invoke of Create, cancelling any earlier schedule.
        CancelInvoke("Create");
        createInterval -= 0.5f;
        // delay takes the value before the 0.1 floor and gets its own floor: interval 0.4 becomes
        // -0.1, so both delay and rate end up 0.1.
        float delay = createInterval;
        if (createInterval <= 0.1f)
            createInterval = 0.1f;
        if (delay <= 0.0f)
            delay = 0.1f;
        // The repeat rate is fixed here; later ContentInit calls recompute the field but not this
        // schedule.
        InvokeRepeating("Create", delay, createInterval);
    }
    public override void CheckButtonEnable()
    {
        // Disabled when gold cannot cover the cost or the unit lies beyond the unlocked maximum.
        if (status.cost > SavableSingleton<SaveData>.Instance.gold || SavableSingleton<SaveData>.Instance.subUnitMaxIndex < status.unitIndex)
        {
            CheckLevelUpButton(false);
        }
        else
        {
            // Only the row at the maximum index, the next unit to open, gets the new badge and the
            // footer marker.
            if (SavableSingleton<SaveData>.Instance.subUnitMaxIndex <= status.unitIndex)
            {
                newImage.SetActive(true);
                FooterContents.footerButtonNewBool[1] = true;
            }
            CheckLevelUpButton(true);
		}
        // Bulk buttons appear by level: none below 10, the left one from 10 to 99, and both from
        // 100 up.
        if (status.level < 10)
        {
            levelUpButtonLeft.SetActive(false);
            levelUpButtonRight.SetActive(false);
        }
        else if (status.level < 100)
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
}
