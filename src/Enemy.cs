/*
 * Runs a boss-type enemy on the main stage and serves as the base class for SubEnemy. Damage
 * lowers the status HP and pays gold through ShowHitGold on every hit. On the killing blow it
 * records the win in SaveData's boss list, pays the kill reward, plays the death animation and
 * advances the stage counters. ChangeHpBar sizes the bar from the ratio of current to max HP.
 * HpBarInit must run after status is filled, because it fixes the per-hit gold from status.cost,
 * and OnCollisionEnter2D registers the enemy as the active main boss once it lands.
 */
using UnityEngine;
using System;
using System.Numerics;

public class Enemy : MonoBehaviour {

	[HideInInspector]
	public GameObject hpBar;
	public Status status;
	[HideInInspector]
	public bool isDead;
	/// <summary>
	/// Gold paid for each non-lethal hit; it stays zero until HpBarInit computes it from
	/// status.cost.
	/// </summary>
	private BigInteger hitGold = new BigInteger("0");
	[SerializeField]
	private int hitCount;
	private bool isFirstHalf;
	[HideInInspector]
	public BigInteger addHitGold;
	private static int count;

	//シーン遷移時に取得。(遷移してからFindObjectOfTypeで探すのは時間かかる。)
	void Awake()
	{
		// Flat bonus added to both hit gold and kill gold.
		addHitGold = new BigInteger("1");
		hpBar = FindObjectOfType<Header>().mainEnemyHpBar;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HpBarInit()
	{
		ChangeHpBar();
		// Integer division runs left to right, so small costs round to zero before the flat 252 is
		// added; e.g. cost 1,000,000,000 with both item rates 0 gives 100,000,000,000/10,000,000 =
		// 10,000, then *100/100 = 10,000, plus 252 = 10,252.
		hitGold = (status.cost * (100+ItemMaster.Item24_GetGoldRateUp_Boss)/10000000)*(100+ ItemMaster.Item25_GetGoldRateUp_Boss_Hit)/100 + 252;
	}

	//与えるダメージ分減らす
	public virtual void Damage(BigInteger damage)
	{
		hitCount += 1;
		GetComponent<Animator>().SetTrigger("Hit");

		status.hp -= damage;
		SaveData.Instance.bossHpDamaged = 1;
		ShowDamageText(damage,GameMaster.effectCanvas);

		if (status.hp <= 0)
		{
			//メイン敵を倒した時のボス情報の処理。
			try
			{
				// Stages are 1-based, so stage n uses slot n-1. An empty slot throws
				// NullReferenceException and gets a fresh entry with one win. A slot past the end
				// throws IndexOutOfRangeException, and the array then grows by 100 before the new
				// entry is stored.
				SaveData.Instance.mainBossDataList[SaveData.Instance.nowMainStage-1].winCount += 1;
				if(hitCount == 1)
				{
					SaveData.Instance.mainBossDataList[SaveData.Instance.nowMainStage-1].isIchigeki = true;
				}
			}
			catch(NullReferenceException)
			{
				MainBossData mainBossData = new MainBossData();
				mainBossData.winCount = 1;
				if(hitCount == 1)
				{
					mainBossData.isIchigeki = true;
				}
				SaveData.Instance.mainBossDataList[SaveData.Instance.nowMainStage-1] = mainBossData;
			}
			catch(IndexOutOfRangeException)
			{
				Array.Resize(ref SaveData.Instance.mainBossDataList, SaveData.Instance.mainBossDataList.Length+100);
				MainBossData mainBossData = new MainBossData();
				mainBossData.winCount = 1;

				if(hitCount == 1)
				{
					mainBossData.isIchigeki = true;
				}

				SaveData.Instance.mainBossDataList[SaveData.Instance.nowMainStage-1] = mainBossData;
			}

			//倒されたらメインステージ進める。
			if(hitCount == 1)
			{
				// While skill 0 is active, status.cost itself is raised by skillLevel*10 percent
				// (level 5 gives cost*150/100), and the raised value stays in status afterward.
				if(GameMaster.skillTimeBoolList[0])
				{
					status.cost = status.cost * (SaveData.Instance.skillDataList[0].skillLevel*10 + 100) / 100;
				}
				// A one-hit kill pays three times the boss-rate reward, times Item27.
				ShowHitGold(status.cost * (100+ItemMaster.Item24_GetGoldRateUp_Boss)/100*3*ItemMaster.Item27_GetGoldRateUp_Ichigeki,GameMaster.effectCanvas);
			}
			else
			{
				if(GameMaster.skillTimeBoolList[0])
				{
					status.cost = status.cost * (SaveData.Instance.skillDataList[0].skillLevel*10 + 100) / 100;
				}
				ShowHitGold(status.cost * (100+ItemMaster.Item24_GetGoldRateUp_Boss)/100,GameMaster.effectCanvas);
			}

			GameObject goldGetEffect = FindObjectOfType<GameMaster>().goldGetEffect;
			goldGetEffect.SetActive(true);
			SaveData.Instance.bossHpDamaged = 0;
			GameMaster.mainBossObject = null;
			status.hp = 0;
			GetComponent<Animator>().SetTrigger("Death");
			GetComponent<BoxCollider2D>().enabled = false;
			iTween.ShakePosition(gameObject,iTween.Hash("x",0.2f,"time",1f));

			// After the kill the main stage moves on by one and the sub stage by ten, and the
			// saved enemy status restarts from the shared bottomSubEnemyStatus.
			SaveData.Instance.nowMainStage += 1;
			SaveData.Instance.nowSubStage += 10;
			SaveData.Instance.nowEnemyStatus = GameMaster.bottomSubEnemyStatus;
			isDead = true;
		}
		else
		{
			SaveData.Instance.bossHpDamaged = 1;
			SaveData.Instance.bossNowHp = status.hp;
			// Non-lethal hits pay the fixed hitGold plus addHitGold; under skill 0 the sum is
			// scaled and addHitGold is added a second time.
			BigInteger showGold = hitGold + addHitGold;
			if(GameMaster.skillTimeBoolList[0])
			{
				showGold = showGold * (SaveData.Instance.skillDataList[0].skillLevel*10 + 100) / 100 + addHitGold;
			}
			ShowHitGold(showGold,GameMaster.effectCanvas);
			SaveData.Instance.bossNowHp = status.hp;
		}

		ChangeHpBar();
	}

	public void ShowDamageText(BigInteger damage,Transform parentObject)
	{
		// Damage numbers appear only when the effect setting is 1; if the pool returns null,
		// nothing is shown.
		if(SaveData.Instance.effectBool == 1)
		{	
			GameObject damageText = GameMaster.enemyTextPool.GetInstance();

			if(damageText != null)
			{
				damageText.transform.SetParent(parentObject);
				damageText.transform.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				damageText.transform.position = this.transform.position;
				damageText.GetComponent<GoldTextObject>().SetGoldText(DamageText.DamageTextChanger(damage));
			}
		}
		else
		{
		}
	}

	//倒して得られるゴールドを表示
	public void ShowHitGold(BigInteger getGold,Transform parentObject)
	{
		if(SaveData.Instance.effectBool == 1)
		{
			GameObject damageText = GameMaster.goldTextPool.GetInstance();

			if(damageText != null)
			{
				damageText.transform.SetParent(parentObject);
				damageText.transform.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				damageText.transform.position = this.transform.position;
				damageText.GetComponent<GoldTextObject>().SetGoldText("+" + DamageText.DamageTextChanger(getGold));
			}
		}
		else
		{
		}

		// Gold is credited even when effects are off; only the floating text depends on the
		// setting.
		Header.AddGold(getGold);
	}

	//最大体力と現在の体力を使って体力に応じたバーの長さを調整
	public void ChangeHpBar()
	{
		// Only leading digits are compared, so both values fit Int32. E.g. maxHp 123456789 and hp
		// 45678901 give digitDiff 1, and maxLength is capped to 8. That compares 12345678 with the
		// first 7 digits of hp, 4567890, about 0.37, the same as the full ratio.
		if (status.hp > 0)
		{	
			//最大体力を文字列型に変換して8桁以下に設定。
			string maxHpStr = status.maxHp+"";
			//現在体力を文字列型に変換して8桁以下に以下に設定。
			string nowHpStr = status.hp+"";
			//最大体力文字列の長さを取得
			int maxLength = maxHpStr.Length;
			//最大体力と現在体力の桁数の差
			int digitDiff = maxLength - nowHpStr.Length;

			//使う桁数は最大8桁
			if(maxLength >= 8)
			{
				maxLength = 8;
			}

			//現在体力が最大体力より7桁以上少なかったらバーは消す
			if(digitDiff >= 7)
			{
				hpBar.transform.localScale = new Vector3(0,1,1);
			}
			else
			{
				//最大体力を決定(最大8桁)
				maxHpStr = maxHpStr.Substring(0,maxLength);

				//最大体力が減った時計算バグらないように0未満ならば0に
				if(digitDiff < 0)
				{
					digitDiff = 0;
				}

				//最大体力より大きい桁数にならないように調整
				nowHpStr = nowHpStr.Substring(0,maxLength - digitDiff);
				//現在体力と最大体力を10進数にして計算式に使えるように
				float maxHp = Convert.ToInt32(maxHpStr);
				float hp = Convert.ToInt32(nowHpStr);
				hpBar.transform.localScale = new Vector3(hp/maxHp,1,1);
			}
		}
		else
		{
			hpBar.transform.localScale = new Vector3(0,1,1);
		}
	}

	//自身を消す
	public void SelfDestroy()
	{
		//別シーン遷移・ページ遷移でもこの情報は消えて欲しい。
		gameObject.SetActive(false);
		// Deactivates instead of destroying, then clears the hero count and treasure image slots 1
		// to 3 and marks the sub stage cleared before the clear effect plays.
		Header.heroCount = 0;
		SaveData.Instance.selectTreasureImageList[1] = 0;
		SaveData.Instance.selectTreasureImageList[2] = 0;
		SaveData.Instance.selectTreasureImageList[3] = 0;
		GameMaster.isSubStageCleared = true;
		FindObjectOfType<GameMaster>().ShowClearEffect();
	}

	void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Floor")
        {
			// On touching a Floor-tagged object the body stops being simulated, the screen shakes,
			// and this enemy becomes GameMaster's main boss target.
			GetComponent<Rigidbody2D>().isKinematic = true;
			GameMaster.ShakeDisplay();

			GameMaster.isMainPlaying = true;
			
            GameMaster.mainBossObject = gameObject;
			GameMaster.isMainPlaying = true;
        }
    }
}
