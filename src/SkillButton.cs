/*
 * Drives one skill button through locked, cooling down, ready and active states, reading and
 * writing the skill's entry in the saved skillDataList by skillIndex. Pressing sets the shared
 * GameMaster.skillTimeBoolList flag, which Update turns into an active countdown from limitTime.
 * When that countdown reaches zero, Update resets waitTime to machiTime and counts the cooldown
 * down again before re-enabling the button. The remaining cooldown is written back and saved on
 * quit.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour {
    /// <summary>
    /// Index into the saved skillDataList and into GameMaster.skillTimeBoolList and
    /// skillEffectList.
    /// </summary>
    public int skillIndex;
    public GameObject noneGetImage;
    public GameObject newImage;
    public UnityEngine.UI.Text timeText;
    /// <summary>
    /// Whole seconds of cooldown left, set in the wait branch of Update; OnApplicationQuit saves it
    /// as waitTime.
    /// </summary>
    private int timer;
    private int playTimer;
    /// <summary>
    /// Seconds elapsed in the active phase; limit_wait holds the seconds elapsed in the cooldown
    /// phase.
    /// </summary>
    private float limit = 0f;
    private float limit_wait = 0f;
    private bool isPressed;
    public int machiTime = 300;
    public int constLimit = 30; //秒数
    /// <summary>
    /// Static and shared by every SkillButton; an entry turns true on the first frame its skill
    /// becomes active and is not cleared here.
    /// </summary>
    public static bool[] isUseSkillList = new bool[4];
    void Awake()
    {
        int level = 0;
        //回避用
        try
        {
            // Throws NullReferenceException when this skill's save entry is null; the catch fills
            // the slot with a fresh entry, and level stays 0, so the button shows as locked.
            level = SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].skillLevel;
        }
        catch (System.NullReferenceException)
        {
            SkillData newSkill = new SkillData();
            newSkill.waitTime = machiTime;
            newSkill.limitTime = constLimit;
            SavableSingleton<SaveData>.Instance.skillDataList[skillIndex] = newSkill;
        }

        // Both branches leave the button non-interactive; Update enables it once the cooldown has
        // run out.
        if (level == 0)
        {
            noneGetImage.SetActive(true);
            GetComponent<UnityEngine.UI.Button>().interactable = false;
            timeText.text = "？";
        }
        else
        {
            noneGetImage.SetActive(false);
            GetComponent<UnityEngine.UI.Button>().interactable = false;
            timeText.text = string.Empty;
        }
    }
    // Use this for initialization
    void Start () {
        timeText.fontSize = 32;
        timeText.color = new Color32(255, 255, 255, 250);
	}
	// Update is called once per frame
	void Update () {
        // Nothing runs while the skill is unlearned.
        if (SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].skillLevel > 0)
        {
            //スキル発動中
            if (GameMaster.skillTimeBoolList[skillIndex])
            {
                limit += Time.deltaTime;
                // The cast truncates toward zero, so with limitTime 30 the phase ends once limit
                // passes 29 (30 - 29.4 = 0.6 gives 0).
                playTimer = (int)(SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].limitTime - limit);
                timeText.text = string.Empty + playTimer;
                // isPressed makes this setup run only on the first active frame after a press; the
                // wait branch clears it when the button becomes ready again.
                if (!isPressed)
                {
                    timeText.fontSize = 46;
                    timeText.color = new Color32(255, 10, 0, 250);
                    newImage.SetActive(false);
                    isPressed = true;
                    GameMaster.skillTimeBoolList[skillIndex] = true;
                    FindObjectOfType<GameMaster>().skillEffectList[skillIndex].SetActive(true);
                    isUseSkillList[skillIndex] = true;
                    GetComponent<UnityEngine.UI.Button>().interactable = false;
                }
                // Ending the phase restarts the cooldown at machiTime with limit_wait at 0;
                // clearing the shared flag sends the next frame into the wait branch, which resets
                // limit.
                if (playTimer <= 0)
                {
                    timeText.fontSize = 32;
                    timeText.color = new Color32(255, 255, 255, 150);
                    //skillIndex 2 攻撃力は常に有効化
                    if (skillIndex != 2)
                        FindObjectOfType<GameMaster>().skillEffectList[skillIndex].SetActive(false);
                    GameMaster.skillTimeBoolList[skillIndex] = false;
                    GetComponent<UnityEngine.UI.Button>().interactable = false;
                    SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].waitTime = machiTime;
                    limit_wait = 0f;
                }
            }
            else
            {
                limit = 0f;
                limit_wait += Time.deltaTime;
                noneGetImage.SetActive(false);
                // Example: waitTime 300 and limit_wait 120.5 give 179; at 0 or below the text
                // clears and the button becomes interactable.
                timer = (int)(SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].waitTime - limit_wait);
                if (timer > 0)
                {
                    timeText.text = string.Empty + timer;
                }
                else
                {
                    timeText.text = string.Empty;
                    isPressed = false;
                    GetComponent<UnityEngine.UI.Button>().interactable = true;
                }
            }

        }
	}
    public void PressSkillButton()
    {
        SoundManager.Instance.PlaySE(0);
        // Only sets the flag; the next Update starts the active phase.
        GameMaster.skillTimeBoolList[skillIndex] = true;
    }
    void OnApplicationQuit()
    {
        // An active skill is saved as a full cooldown, otherwise as the seconds left, so the
        // cooldown resumes from there on the next run.
        if (GameMaster.skillTimeBoolList[skillIndex])
        {
            SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].waitTime = machiTime;
        }
        else
        {
            SavableSingleton<SaveData>.Instance.skillDataList[skillIndex].waitTime = timer;
        }
        SavableSingleton<SaveData>.Instance.Save();
    }
    /// <summary>
    /// Sets elapsed cooldown to machiTime, so with waitTime equal to machiTime the timer is 0 and
    /// the button is ready at once; the newImage marker stays until the first activation hides it.
    /// </summary>
    public void SkillOpenInit()
    {
        limit_wait = machiTime;
        newImage.SetActive(true);
    }
}
