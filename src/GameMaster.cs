/*
 * Drives the main scene. Awake resets the static state that outlives a scene, publishes scene
 * objects through static fields and creates the effect pools. Start loads the saved enemy
 * strength, builds the current sub stage, then the boss, and loads a rewarded ad. After a cleared
 * sub stage, SetNextSubStage advances the saved sub stage and spawns a new boss once the old one
 * is gone. A watched rewarded ad adds tickets and saves.
 */
using UnityEngine;
using System.Numerics;
using GoogleMobileAds.Api;

public class GameMaster : MonoBehaviour
{
    // ボスのプレハブと出現位置(床の上)
    public GameObject bossPrefab;
    public Transform bossCreatePoint;
    public GameObject newsDialog, goldGetEffect, crearEffect;
    // 0:ゴールドアップ 1:パワーアップ 2:モンスター 3:Skill4Dialog
    public GameObject[] skillEffectList;
    public Transform effectCanvasObject, subEffectCanvasObject, subCreatePointObject;
    public ContentUnit contentUnit;
    public SubStage subStage;
    // ShakeDisplayで揺らすメイン画面
    public GameObject mainDisplay;

    public static Pool heroPool, superHeroPool1, superHeroPool2, superHeroPool3, subUnitPool;
    public static Pool createPool, enemyTextPool, goldTextPool;
    public static bool isMainPlaying;
    public static bool isSubStageCleared;
    /// <summary>
    /// Start overwrites this with the saved enemy strength, so the starting value of 1 only holds
    /// before Start runs.
    /// </summary>
    public static BigInteger bottomSubEnemyStatus = new BigInteger("1");
    /// <summary>
    /// There are four flags, indexed by skill number. Character reads index 1 when it copies a
    /// Status.
    /// </summary>
    public static bool[] skillTimeBoolList = new bool[4];
    public static Transform effectCanvas, subEffectCanvas, subCreatePoint;
    public static ContentUnit static_contentUnit;
    public static GameObject mainBossObject;

    private static GameMaster instance;

    private const string REWARDED_AD_UNIT_ID = "rewarded-ad-unit-id";

    private GameObject boss;
    private RewardedAd rewardedAd;

    void Awake()
    {
        Application.targetFrameRate = 60;
        // The static ShakeDisplay reaches mainDisplay through this field, so ShakeDisplay can only
        // run after Awake.
        instance = this;

        //staticはシーンをまたいで残るので初期化
        isMainPlaying = false;
        isSubStageCleared = false;
        skillTimeBoolList = new bool[4];
        mainBossObject = null;

        effectCanvas = effectCanvasObject;
        subEffectCanvas = subEffectCanvasObject;
        subCreatePoint = subCreatePointObject;
        static_contentUnit = contentUnit;

        // Each call creates a separate pool object in the current scene.
        createPool = Pool.GetObjectPool(Resources.Load<GameObject>("Effect/CreateEffect"));
        enemyTextPool = Pool.GetObjectPool(Resources.Load<GameObject>("Effect/EnemyText"));
        goldTextPool = Pool.GetObjectPool(Resources.Load<GameObject>("Effect/GoldText"));
    }

    // Use this for initialization
    void Start()
    {
        bottomSubEnemyStatus = SavableSingleton<SaveData>.Instance.nowEnemyStatus;
        SoundManager.Instance.PlayBGM(0);
        //ボスはサブステージの敵の強さを使うのでサブステージの後
        subStage.StageInit(SavableSingleton<SaveData>.Instance.nowSubStage);
        CreateBoss();
        LoadRewardedAd();
    }

    void CreateBoss()
    {
        if (boss != null)
        {
            Destroy(boss);
        }

        boss = Instantiate(bossPrefab);
        boss.transform.position = bossCreatePoint.position;

        Enemy enemy = boss.GetComponent<Enemy>();
        enemy.status.MainEnemyStatusInit(SavableSingleton<SaveData>.Instance.nowMainStage);
        //傷ついたボスはその体力から
        if (SavableSingleton<SaveData>.Instance.bossHpDamaged == 1)
        {
            // When bossHpDamaged is 1, the boss starts from its saved hp; any other value keeps
            // the hp set by MainEnemyStatusInit. HpBarInit runs after this, so it sees the final
            // hp.
            enemy.status.hp = SavableSingleton<SaveData>.Instance.bossNowHp;
        }
        enemy.HpBarInit();
        boss.GetComponentInChildren<TreasureObject>().TreasureInit();

        //着地するまで召喚できない
        isMainPlaying = false;
    }

    // ステージクリア演出(アニメーションからSetNextSubStageが呼ばれる)
    public void ShowClearEffect()
    {
        crearEffect.SetActive(true);
    }

    public void SetNextSubStage()
    {
        //メインステージの10番目より先には進まない
        if (SavableSingleton<SaveData>.Instance.nowSubStage < SavableSingleton<SaveData>.Instance.nowMainStage * 10)
        {
            // The cap is nowMainStage * 10: at main stage 3 the sub stage rises to 30 and then
            // stays there.
            SavableSingleton<SaveData>.Instance.nowSubStage++;
        }
        isSubStageCleared = false;
        subStage.StageInit(SavableSingleton<SaveData>.Instance.nowSubStage);

        //ボスが倒されていたら次のボス
        if (mainBossObject == null && !boss.activeSelf)
        {
            // This destroys the inactive boss and builds the next one from the saved main stage.
            CreateBoss();
        }
    }

    public static void ShakeDisplay()
    {
        // Shakes the main display sideways by 0.2 for half a second.
        iTween.ShakePosition(instance.mainDisplay, iTween.Hash("x", 0.2f, "time", 0.5f));
    }

    void LoadRewardedAd()
    {
        rewardedAd = new RewardedAd(REWARDED_AD_UNIT_ID);
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
        rewardedAd.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowRewardedAd()
    {
        // While no ad is loaded, the call does nothing.
        if (rewardedAd.IsLoaded())
        {
            rewardedAd.Show();
        }
    }

    // 広告を見たらスキル3のレベル分のオーブ
    void HandleUserEarnedReward(object sender, Reward args)
    {
        // The tickets added equal skill 3's level, so level 4 gives 4 tickets. The save is written
        // at once.
        SavableSingleton<SaveData>.Instance.ticket += SavableSingleton<SaveData>.Instance.skillDataList[3].skillLevel;
        SavableSingleton<SaveData>.Instance.Save();
        // A new ad is created and loaded, so ShowRewardedAd can show one again.
        LoadRewardedAd();
    }
}
