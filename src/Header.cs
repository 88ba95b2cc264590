/*
 * Redraws the gold and ticket labels from the save data every frame, with gold in the DamageText
 * format. AddGold changes the saved gold, and a negative amount pays it out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class Header : MonoBehaviour
{
    public Text goldText;
    public Text ticketText;
    public GameObject mainEnemyHpBar;

    public static int heroCount;
    public static int subCount;

    // Update is called once per frame
    void Update()
    {
        goldText.text = DamageText.DamageTextChanger(SavableSingleton<SaveData>.Instance.gold);
        ticketText.text = SavableSingleton<SaveData>.Instance.ticket + string.Empty;
    }

    // マイナスなら支払い
    public static void AddGold(BigInteger gold)
    {
        SavableSingleton<SaveData>.Instance.gold += gold;
    }
}
