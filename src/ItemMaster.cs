/*
 * Static tuning values for item effects are kept as class fields with defaults, next to a
 * MonoBehaviour that wires up item UI entries and grants items. On Awake it fetches an ItemContent
 * for each slot and initializes it with its index. It also shows the claim button only when saved
 * treasures are waiting. CallGacyaItem grants a random slot. CallGetItem takes the first queued
 * treasure and either grants that slot or, for codes of 100 and above, turns it into orbs. The
 * orbs are added to the ticket count and shown in the news dialog.
 */
using UnityEngine;
using System;
public class ItemMaster : MonoBehaviour {
    /// <summary>
    /// These fields are static, so every script that reads them shares one value for the whole run.
    /// This class never writes them to the save data.
    /// </summary>
    public static float Item4_MainMoveSpeed = 0f;
    public static float Item5_SubMoveSpeed = 0f;
    public static int Item0_MainPowerRate = 100;
    public static int Item1_SubUnitPowerRate = 100;
    public static int Item2_MainHPRate = 100;
    public static int Item3_SubHPRate = 100;
    public static int Item6_SubEnemyPowerDown = 100;
    public static int Item7_MainEnemyPowerDown = 100;
    public static int Item8_SubEnemyHPDown = 100;
    public static int Item9_MainEnemyHPDown = 100;
    public static float Item10_SubEnemyHeelingInterval = 5f;
    public static int Item11_FriendAmountPower = 100;
    public static int Item12_SubEnemyHeelingPower = 100;
    public static int Item13_MoveWorldSubPower = 100;
    public static float Item14_SubEnemyReInitTime = 0.03f;

    public static int Item15_MainSuperCreateRate1 = 0;
    public static int Item16_MainSuperCreateRate2 = 0;
    public static int Item17_MainSuperCreateRate3 = 0;

    public static int Item18_Super1_AbilityRate = 500;
    public static int Item19_Super2_AbilityRate = 2000;
    public static int Item20_Super3_AbilityRate = 10000;

    public static int Item21_SubEnemyChangeTreasureRate = 1;
    public static int Item22_SubEnemyTreasureRate = 300;

    public static int Item23_HeroMaxAddAmount = 0;
    public static int Item24_GetGoldRateUp_Boss = 0;
    public static int Item25_GetGoldRateUp_Boss_Hit = 0;
    public static int Item26_GetGoldRateUp_SubEnemy = 0;
    public static int Item27_GetGoldRateUp_Ichigeki = 1;
    public static int Item28_NoneResetGoldLevel = 0;

    public static int Item29_HeroOneTapCreateAmount=1;

    public GameObject[] itemContentsList;

    private ItemContent[] conList;

    public GameObject itemGetButtonObject;
    public Sprite[] treasureImageList;
    public Sprite ticketImage;

    private NewsDialog newsDialog;

    void Awake() {
        if (SavableSingleton<SaveData>.Instance.haveTreasureList.Count <= 0) {
            itemGetButtonObject.SetActive(false);
        }
        else {
            itemGetButtonObject.SetActive(true);
        }

        // conList runs parallel to itemContentsList. A null entry leaves a null slot at the same
        // index.
        conList = new ItemContent[itemContentsList.Length];
        for (int i = 0; i < itemContentsList.Length; i++) {
            if (itemContentsList[i] != null) {
                conList[i] = itemContentsList[i].GetComponent<ItemContent>();
                conList[i].ItemInit(i);
            }
        }

        // Needs a GameMaster in the scene whose newsDialog carries a NewsDialog component.
        newsDialog = FindObjectOfType<GameMaster>().newsDialog.GetComponent<NewsDialog>();
    }

    void Start() {

    }
    // Update is called once per frame
    void Update() {

    }

    public void CallGacyaItem() {
        // rand is 0 to 99. The 59 values above 40 pick slots 0 to 9, and the 30 values from 11 to
        // 40 pick slots 10 to 19. The 11 values from 0 to 10 pick slots 10 to 28, because the
        // integer upper bound of Random.Range is exclusive. conList therefore needs at least 29
        // entries.
        int rand = UnityEngine.Random.Range(0, 100);
        int itemNum = 0;
        if (rand > 40) {
            //当たり
            itemNum = UnityEngine.Random.Range(0, 10);
        }
        else if (rand <= 40 && rand > 10) {
            //ハズレ
            itemNum = UnityEngine.Random.Range(10, 20);
        }
        else {
            //大ハズレ
            itemNum = UnityEngine.Random.Range(10, 29);
        }

        conList[itemNum].GetItem();
    }

    public void CallGetItem() {
        // Needs a non-empty list. The button that triggers this call is hidden whenever the list
        // is empty.
        int getNum = SavableSingleton<SaveData>.Instance.haveTreasureList[0];
        if (getNum < 100) {
            conList[getNum].GetItem();
        }
        else {
            DialogContent dialogContent = new DialogContent();
            dialogContent.image = ticketImage;
            if (Application.systemLanguage == SystemLanguage.Japanese) {
                dialogContent.discText = "オーブを" + (getNum - 99) + "個、獲得しました。";
                dialogContent.titleText = "パラレルオーブ";
            }
            else {
                dialogContent.discText = "Get The Parallel Orb +" + (getNum - 99);
                dialogContent.titleText = "Parallel Orb";
            }
            dialogContent.rareRate = 0;
            newsDialog.DialogInit(dialogContent);
            SavableSingleton<SaveData>.Instance.ticket += getNum - 99;
        }
        // The consumed treasure is removed only after it is granted. The button is hidden once
        // nothing is left.
        SavableSingleton<SaveData>.Instance.haveTreasureList.RemoveAt(0);
        if (SavableSingleton<SaveData>.Instance.haveTreasureList.Count <= 0) {
            itemGetButtonObject.SetActive(false);
        }

    }
}
