/*
 * Shows one upgradable ability chosen by index: its level, a description in Japanese or English
 * depending on the system language, and the gold cost of the next level. Awake fills the texts and
 * cost through AbilityInit. Update then enables the level-up button only while saved gold covers
 * that cost. AbilityLevelUpButton raises the saved level, charges the cost and refreshes the
 * texts. The level is kept in the shared save data list, and maxLevel caps it unless it is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContentAbility : MonoBehaviour
{
    // 能力機能
    // levelTextのUI
    public Text levelText;
    // 能力要素の説明欄
    public Text discText;
    // 消費ゴールド表記
    public Text costText;
    // レベルアップボタン
    public GameObject levelUpButton;
    // 内容を決定するのに使用
    public int index;
    // maxLevel既定値 0 で無効 それ以外は既定のレベルまでしか上がらない
    public int maxLevel;

    /// <summary>
    /// Gold price of the next level, set by AbilityInit and read both by the per-frame button check
    /// and by the level-up charge.
    /// </summary>
    private System.Numerics.BigInteger cost;
    /// <summary>
    /// Base factor of the exponential cost curve.
    /// </summary>
    System.Numerics.BigInteger kiso_cost = new System.Numerics.BigInteger("300");

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        AbilityInit();
        if(SavableSingleton<SaveData>.Instance.abilityLevelList[index] >= maxLevel && maxLevel != 0)
        {
            levelUpButton.SetActive(false);
            levelText.text = "Lv.MAX";
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {      
        CheckAbilityButton();
    }

    /// <summary>
    /// Returns 0 for level 0 and otherwise kiso_cost raised to level+1, because ans starts at
    /// kiso_cost before the loop multiplies it level times: level 1 gives 90,000 and level 2 gives
    /// 27,000,000.
    /// </summary>
    System.Numerics.BigInteger CalcCost(int level)
    {
        var ans = kiso_cost;
        if(level == 0)
        {
            ans = 0;
        }
        else
        {
            for(int i = 0; i < level; i++)
            {
                ans *= kiso_cost;
            }
        }
        return ans;
    }

    /// <summary>
    /// 能力設定
    /// </summary>
    public void AbilityInit()
    {
        // レベルを取得
        levelText.text = "Lv."+SavableSingleton<SaveData>.Instance.abilityLevelList[index];
        int level = SavableSingleton<SaveData>.Instance.abilityLevelList[index];
        if (index == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                discText.text = "勇者の最大召喚数を 2 体増やす。";
            }
            else
            {
                discText.text = "Increase the maximum number of summoning hero.";
            }
            // Each index adds its own flat base, so this ability costs 500 at level 0 and 90,500
            // at level 1.
            cost = CalcCost(level) + 500;
        }
        else if (index == 1)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                discText.text = "仲間の生成速度を速くする。";
            }
            else
            {
                discText.text = "To increase the production rate of the warrior .";
            }
            cost = CalcCost(level) + 120000;
        }
        else if (index == 2)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                discText.text = "仲間のHPに応じて、勇者のHPを上げる +" + SavableSingleton<SaveData>.Instance.abilityLevelList[index] + "%";
            }
            else
            {
                discText.text = "Depending on the warriors of HP, to increase the HP of the brave";
            }
            // The shifted level makes this curve start higher: at level 0 the cost is 90,000 +
            // 1,000,000.
            cost = CalcCost(level+1) + 1000000;
        }
        else if (index == 3)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                discText.text = "仲間の強さに応じて、勇者の攻撃力を上げる +" + SavableSingleton<SaveData>.Instance.abilityLevelList[index] + "%";
            }
            else
            {
                discText.text = "Depending on the warriors of ATK, to increase the hero of ATK";
            }
            cost = CalcCost(level+2) + 10000000;
        }
        costText.text = DamageText.DamageTextChanger(cost);
    }

    /// <summary>
    /// 能力解放ボタン
    /// </summary>
    void CheckAbilityButton()
    {
        // Runs every frame, so the button follows gold changes made anywhere else.
        if (SavableSingleton<SaveData>.Instance.gold < cost)
        {
            levelUpButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            levelUpButton.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// 能力解放
    /// </summary>
    public void AbilityLevelUpButton()
    {
        SoundManager.Instance.PlaySE(2);
        SavableSingleton<SaveData>.Instance.abilityLevelList[index]++;
        // Charges the price of the level just bought. This must run before AbilityInit, which
        // replaces cost with the price of the following level.
        Header.AddGold(-cost);

        // 描画設定
        AbilityInit();

        if (index == 0)
        {
            // 最大召喚数増加
        }
        else if (index == 1)
        {
            // 生成スピード上昇
        }

        // Stays disabled only until the next Update compares gold with the new cost.
        levelUpButton.GetComponent<Button>().interactable = false;
        if (SavableSingleton<SaveData>.Instance.abilityLevelList[index] >= maxLevel && maxLevel != 0)
        {
            levelUpButton.SetActive(false);
            levelText.text = "Lv.MAX";
        }
    }

}
