/*
 * Runs when a world is lost. It wipes the run's progress in the saved data, counts the loss, shows
 * the running total and types a hero message chosen by that total. Awake resets and saves before
 * any text is set, so both the total and the message already include this loss. The review dialog
 * opens only when the total is exactly three. Leaving the scene shows an interstitial ad and loads
 * the Game scene three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;
using System.Text.RegularExpressions;

public class ResetMaster : MonoBehaviour
{
    public Text amountText;
    public Text contentText;
    public GameObject reViewDialog;

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    string s;

    void Awake()
    {
        SoundManager.Instance.PlayBGM(1);
        contentText.text = string.Empty;
        // Must run before amountText is set, so the displayed total already counts this loss.
        ResetData();

        if(Application.systemLanguage==SystemLanguage.Japanese)
        {
            amountText.text = "崩壊した世界数 x " + SavableSingleton<SaveData>.Instance.resetAmount;
        }
        else
        {
            amountText.text = "Collapsed World x " + SavableSingleton<SaveData>.Instance.resetAmount;
        }


        Application.targetFrameRate = 60;
    }

	// Use this for initialization
	void Start ()
    {
        // SetHeroMessage reads resetAmount after Awake has raised it. The first loss therefore
        // picks the count-1 message.
        StartCoroutine(textWriter(SetHeroMessage()));

        // The counter rises once per visit to this scene, so the dialog opens on the third loss
        // only, not on later ones.
        if(SavableSingleton<SaveData>.Instance.resetAmount==3)
        {
            reViewDialog.SetActive(true);
        }
	}

	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void ResetData()
    {
        // Static counters are cleared as well as saved fields, so the next Game scene starts with
        // no heroes or sub units counted.
        Header.heroCount= 0;
        Header.subCount=0;
        // Stays as a lifetime total across resets; every other field here goes back to its
        // starting value.
        SavableSingleton<SaveData>.Instance.resetAmount++;

        // Gold restarts from takeOverGold, passed in as its string form, so that amount survives
        // each lost world.
        SavableSingleton<SaveData>.Instance.gold = new System.Numerics.BigInteger(SavableSingleton<SaveData>.Instance.takeOverGold+string.Empty);

        //遷移状態初期化
        SavableSingleton<SaveData>.Instance.nowMainStage = 1;
        SavableSingleton<SaveData>.Instance.nowSubStage= 1;

        //主人公のステータス初期化
        SavableSingleton<SaveData>.Instance.heroLevel=1;
        SavableSingleton<SaveData>.Instance.nowHeroAtk=1;
        SavableSingleton<SaveData>.Instance.nowHeroHp=1;
        SavableSingleton<SaveData>.Instance.nowRealHeroAtk=1;
        SavableSingleton<SaveData>.Instance.nowRealHeroHp=1;
        // Fresh arrays start with every element at its default value. Ability levels and treasure
        // image indices become 0, and the sub unit and skill entries become empty.
        SavableSingleton<SaveData>.Instance.heroMaxAmount=10;

        //Abilityのレベル初期化
        SavableSingleton<SaveData>.Instance.abilityLevelList=new int[10];

        //敵のステータス初期化
        SavableSingleton<SaveData>.Instance.nowEnemyStatus=1;

        //subUnitの初期化
        SavableSingleton<SaveData>.Instance.subUnitStatusList=new SubUnitSaveStatus[50];
        SavableSingleton<SaveData>.Instance.subUnitMaxIndex=0;

        //スキルの初期化
        SavableSingleton<SaveData>.Instance.abilityLevelList=new int[10];
        SavableSingleton<SaveData>.Instance.skillDataList=new SkillData[4];

        //秘宝画像初期化
        SavableSingleton<SaveData>.Instance.selectTreasureImageList=new int[4];

        SavableSingleton<SaveData>.Instance.bossHpDamaged=0;

        // Saves straight away, so the reset is stored even if the player closes the game on this
        // screen.
        SavableSingleton<SaveData>.Instance.Save();
    }

    public void PressGameButton()
    {
        // Needs an AdmobManager in the scene. FindObjectOfType returns null otherwise, and this
        // call would throw.
        FindObjectOfType<AdmobManager>().ShowInter();
        // Invoke finds the method by its name string, so renaming PressNakami without updating
        // this string stops the scene change. The 3-second delay gives the ad time before loading.
        Invoke("PressNakami", 3f);
    }
        

    void PressNakami()
    {
        //ゲームに戻る
        Application.LoadLevel("Game");
    }

    //テキスト表示
    IEnumerator textWriter(string text)
    {
        // Unlike the prologue writer, this one has no speed-up or completion flag. It always shows
        // one character every 5 frames, after a fixed one-second pause.
        yield return new WaitForSeconds(1f);

        //いま表示してる文字列の個数
        int len = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();
        contentText.text = sb.ToString();
        Regex r = new Regex(@"^\[[0-9A-F]{6}\]$");

        yield return null;

        //文字が最大数？
        while (len < text.Length)
        {
            //カウント
            count++;

            //速度
            if (count % 5 == 0)
            {
                //表示する文字列を取得
                string txt = text.Substring(len, 1);
                // Tags are handled as in the prologue writer: "[-]" or "[RRGGBB]" are appended
                // whole, together with the character after them.
                if(txt == "[")
                {
                    if(len+3<text.Length)
                    {
                        txt = text.Substring(len,3);
                        if(txt == "[-]")
                        {
                            //[-]で文字を区切る
                            sb.Append(txt);
                            len += 3;
                        }
                        else if (len + 8 < text.Length)
                        {
                            txt = text.Substring(len,8);
                            if(r.IsMatch(txt))
                            {
                                sb.Append(txt);
                                len += 8;
                            }
                        }
                    }
                    // Stops when a tag ends the text, before Substring reads past the end.
                    if(len>=text.Length)
                    {
                        break;
                    }
                }

                //テキスト変更
                sb.Append(text.Substring(len, 1));
                contentText.text = sb.ToString();
                len++;
            }
            //1フレーム待機
            yield return null;
        }

        yield return null;
    }

    string SetHeroMessage()
    {
        string message = "俺はこの世界を\n救うことができなかった。     \n\nだが、いつか未来を変える\nことができると信じて、\n俺は次の世界へと向かう。      \n\nまた、共に戦ってくれる\n仲間はいるだろうか...。     ";

        // The message is picked by the total number of lost worlds, which already includes the
        // current loss.
        int count = SavableSingleton<SaveData>.Instance.resetAmount;

        // A count of 1, or anything below 1, keeps the default message above.
        if(count==1)
        {
        }
        else if(count==2)
        {
            message = "くそ...。 なんて強さだ。\nしかし、俺はあきらめない。    \nあきらめてはいけないんだ!!\n\nかならず、世界を救って見せる!";
        }
        else if(count==3)
        {
            message = "別の世界には、俺のように\n戦ってる人がたくさん\nいるのだろうか。\nどこかで頑張っている\n勇者たちよ共に\n世界を救おう。";
        }
        else if(count==4)
        {
            message = "くそ...。 何度目なんだ...。\nまだまだ足りないのか。    \nもっとアイテムを！秘宝を！！\n\nかならず、世界を救って見せる!";
        }
        else if(count==5)
        {
            message = "くそ...。 心が折れそうだ...。\n俺の存在意義は戦うこと！。  \nあきらめてはいけないんだ!!\n\nかならず、世界を救って見せる!";
        }
        else if(count==6)
        {
            message = "くそ...。 なんて強さだ。\nしかし、俺はあきらめない。    \nあきらめてはいけないんだ!!\n\nかならず、世界を救って見せる!";
        }
        else if(count>=7)
        {
            // Counts 2, 6 and 7 or more share the same text.
            message = "くそ...。 なんて強さだ。\nしかし、俺はあきらめない。    \nあきらめてはいけないんだ!!\n\nかならず、世界を救って見せる!";
        }

        // Other languages always get one English message, whatever the count. It has no line
        // breaks, so it relies on the Text component's wrapping.
        if(Application.systemLanguage!=SystemLanguage.Japanese)
        {
            message = "I was not able to save this world."
                +"But , believe it will be able to change the future one day , "
                +"I headed to the next world . "
                +"Also , I wonder yl fellow who will fight together .....";
        }

        return message;
    }

}
