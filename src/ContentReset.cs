/*
 * Offers a retirement reset priced in gold. Start prices it from the saved reset count, and Update
 * keeps the reset button enabled only while gold covers that price. Pressing the button plays a
 * sound and opens the confirmation dialog without spending anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContentReset : MonoBehaviour
{
    // 王さま、遊ぼー！を引退します＞＜

    // 確認ダイアログのオブジェクト
    public GameObject confirmDialog;
    // 引退ボタンのオブジェクト
    public GameObject button;
    // 引退コスト表記
    public Text costText;

    private System.Numerics.BigInteger consume;

    // Start is called before the first frame update
    void Start()
    {
        // Grows with the square of the reset count: 0 resets cost 100,000,000, 1 costs 200,000,000
        // and 2 cost 500,000,000. It is computed once, so it reflects the count at Start.
        consume = SavableSingleton<SaveData>.Instance.resetAmount * SavableSingleton<SaveData>.Instance.resetAmount * new System.Numerics.BigInteger("100000000") + new System.Numerics.BigInteger("100000000");
        costText.text = DamageText.DamageTextChanger(consume);
    }

    // Update is called once per frame
    void Update()
    {
        CheckOpenButton();
    }

    /// <summary>
    /// 引退ボタンを押した時の処理
    /// </summary>
    public void PressResetButton()
    {
        SoundManager.Instance.PlaySE(0);
        confirmDialog.SetActive(true);
    }

    /// <summary>
    /// ボタンが押せるかを判断
    /// </summary>
    public void CheckOpenButton()
    {
        if (SavableSingleton<SaveData>.Instance.gold < consume)
        {
            button.GetComponent<Button>().interactable = false;
        }
        else
        {
            button.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Returns 0 for level 0 and otherwise value raised to level+1; for example, level 2 with value
    /// 10 gives 1,000.
    /// </summary>
    System.Numerics.BigInteger CalcCost(int level, int value)
    {
        var ans = (System.Numerics.BigInteger)value;
        if (level == 0)
        {
            ans = 0;
        }
        else
        {
            for (int i = 0; i < level; i++)
            {
                ans *= value;
            }
        }
        return ans;
    }
}
