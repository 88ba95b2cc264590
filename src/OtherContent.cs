/*
 * One ticket-priced action chosen by index: 0 adds gold, 1 resets every skill's wait time, and 2
 * starts the gacha animation on a Gacya component. Update checks each frame whether the saved
 * ticket count covers amount, and keeps the button locked for two seconds after a use. The gold
 * reward and its text are static, so all instances share them, and any instance's Start recomputes
 * them from the current enemy status.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class OtherContent : MonoBehaviour
{
    public static BigInteger addGold = new BigInteger("0");
    public Text discText;
    public GameObject image;
    public GameObject button;

    public Text amountText;

    /// <summary>
    /// Selects the action run by UseTicket; other values still spend tickets but run no action.
    /// </summary>
    public int index;

    /// <summary>
    /// Ticket cost, also shown in amountText.
    /// </summary>
    public int amount;
    public GameObject otherDialog;

    private static string addGoldString;

    /// <summary>
    /// Seconds since the last use; while enableBool is set, CheckButton holds the button disabled
    /// until this reaches 2.
    /// </summary>
    private float enableTimer = 0;
    private bool enableBool = false;

    // Use this for initialization
    void Start()
    {
        AddGoldInit();

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            amountText.text = amount + "個";
        }
        else
        {
            amountText.text = amount + string.Empty;
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckButton();
    }

    public void UseTicket()
    {
        // Tickets are taken before the action runs; this method does not check the balance, and
        // only the button's interactable state set in CheckButton gates the call.
        SavableSingleton<SaveData>.Instance.ticket -= amount;

        if (index == 0)
        {
            Press0();
        }
        else if (index == 1)
        {
            Press1();
        }
        else if (index == 2)
        {
            Press2();
        }
        else if (index == 3)
        {
            Press3();
        }

        button.GetComponent<Button>().interactable = false;

        enableBool = true;
    }

    public static void AddGoldInit()
    {
        // The reward scales with enemy status: status 2 gives 2 * 30000 + 900000 = 960000.
        addGold = SavableSingleton<SaveData>.Instance.nowEnemyStatus * 30000 + 900000;
        addGoldString = DamageText.DamageTextChanger(addGold);
    }
    private void CheckButton()
    {
        if (index == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                discText.text = "ゴールドを" + addGoldString + "追加する。";
            }
            else
            {
                discText.text = "Add Gold + " + addGoldString + string.Empty;
            }
        }

        if (amount > SavableSingleton<SaveData>.Instance.ticket)
        {
            button.GetComponent<Button>().interactable = false;
        }
        else
        {
            button.GetComponent<Button>().interactable = true;
        }

        if (enableBool)
        {
            enableTimer += Time.deltaTime;
            // The lock runs after the ticket check, so it overrides it; once 2 seconds pass, the
            // ticket check alone decides again.
            if (enableTimer < 2)
            {
                
                button.GetComponent<Button>().interactable = false;
            }
            else
            {
                enableTimer = 0;
                enableBool = false;
            }
        }

    }

    //ゴールド追加
    private void Press0()
    {
        SavableSingleton<SaveData>.Instance.gold += addGold;
        otherDialog.SetActive(true);

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            otherDialog.GetComponent<OtherDialog>()
            .OtherDialogInit(image.GetComponent<Image>().sprite, "大量ゴールド",
            "ゴールドを" + addGoldString + "追加しました。");
        }
        else
        {
            otherDialog.GetComponent<OtherDialog>()
                .OtherDialogInit(image.GetComponent<Image>().sprite, "Add Gold",
                "Add Gold + " + addGoldString + string.Empty);
        }
    }

    //スキルの発動準備完了
    private void Press1()
    {
        // Every skill's wait time is zeroed, which makes all of them ready at once.
        for (int s = 0; s < SavableSingleton<SaveData>.Instance.skillDataList.Length; s++)
        {
            SavableSingleton<SaveData>.Instance.skillDataList[s].waitTime = 0;
        }
        otherDialog.SetActive(true);
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            otherDialog.GetComponent<OtherDialog>()
             .OtherDialogInit(image.GetComponent<Image>().sprite, "オーバードライブ",
             "スキルの発動準備完了！");
        }
        else
        {
            otherDialog.GetComponent<OtherDialog>()
            .OtherDialogInit(image.GetComponent<Image>().sprite, "Over Drive!",
            "Skill triggered Ready!");
        }
    }

    //ガチャ
    private void Press2()
    {
        GetComponent<Gacya>().StartGacyaAnim();
    }

    private void Press3()
    {
    }

}
