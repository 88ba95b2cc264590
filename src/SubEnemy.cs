/*
 * Runs a respawning sub-stage enemy built on Enemy. Update drives three states. While alive it
 * heals at an item-set interval; once dead it shrinks each frame while a timer counts toward the
 * respawn time; after that it grows back at twice the shrink speed until SubEnemyInit restores
 * full HP. Its Damage pays gold only on the kill.
 */
using UnityEngine;
using System.Numerics;

public class SubEnemy : Enemy {

	private Vector3 unitScale;
	private float unitScale_y;

	private float cTimer;
	private bool cTimeBool;
	[HideInInspector]
	public float heelCount;

	private float cSpeed = 0.08f;
	
	//シーン遷移時に取得。(遷移してからFindObjectOfTypeで探すのは時間かかる。)
	void Awake()
	{
		hpBar = transform.FindChild("HpBarBG/SubBar").gameObject;
		unitScale = transform.localScale;
		unitScale_y = transform.localScale.y;
	}
	
	// Use this for initialization
	void Start () {
		ChangeHpBar();
	}

	
	// Update is called once per frame
	void Update () {
		if(cTimeBool)
		{
			if(unitScale_y <= unitScale.y)
			{
				unitScale_y += cSpeed*2f;
				// A negative x scale keeps the sprite mirrored while it grows and shrinks.
				transform.localScale = new Vector3(-unitScale_y,unitScale_y,unitScale_y);
			}
			else
			{
				SubEnemyInit();
			}
		}
		else if(isDead)
		{
			cTimer += UnityEngine.Time.deltaTime;
			// The respawn wait is the base interval plus Item14 times that interval.
			if(cTimer >= (SaveData.Instance.subEnemyCreateInterval + SaveData.Instance.subEnemyCreateInterval * ItemMaster.Item14_SubEnemyReInitTime))
			{
				cTimer = 0;
				cTimeBool = true;
			}
			
			if(unitScale_y > 0)
			{
				unitScale_y -= cSpeed;
				transform.localScale = new Vector3(-unitScale_y,unitScale_y,unitScale_y);
			}
			else
			{
				unitScale_y = 0;
				transform.localScale = new Vector3(0,0,0);
			}
		}
		else
		{
			heelCount += UnityEngine.Time.deltaTime;

			if(heelCount > ItemMaster.Item10_SubEnemyHeelingInterval)
			{
				Heel(ItemMaster.Item12_SubEnemyHeelingPower);
				heelCount = 0;
			}
		}
	}

	public void Heel(int power)
	{
		if(!isDead)
		{
			// E.g. maxHp 1000 with power 50 heals 1000/50*10+1 = 201, and the result is then
			// capped at maxHp.
			BigInteger heelValue = (status.maxHp/power*10)+1;
			status.hp += heelValue;
			if(status.maxHp< status.hp)
			{
				status.hp = status.maxHp;
			}
			ChangeHpBar();
		}
	}

	public override void Damage(BigInteger damage)
	{
		status.hp -= damage;
		ShowDamageText(damage,GameMaster.subEffectCanvas);

		if (status.hp <= 0)
		{
			// Kill gold is twice cost plus addHitGold, scaled for treasure enemies and for skill
			// 0, then by the Item26 percent.
			BigInteger hitGold = status.cost*2+addHitGold;

			if(status.isTsubo)
			{
				hitGold = hitGold*ItemMaster.Item22_SubEnemyTreasureRate/100;
			}
			if(GameMaster.skillTimeBoolList[0])
			{
				hitGold = hitGold * (SaveData.Instance.skillDataList[0].skillLevel*10 + 100) / 100 + addHitGold;
			}
			
			ShowHitGold(hitGold*(100+ItemMaster.Item26_GetGoldRateUp_SubEnemy)/100,GameMaster.subEffectCanvas);
			status.hp = 0;

			isDead = true;
		}
		else
		{
		}

		ChangeHpBar();
	}

	//初期化
	public void SubEnemyInit()
	{
		unitScale_y = unitScale.y;
		cTimeBool = false;
		isDead = false;
		status.hp = status.maxHp;
		ChangeHpBar();
		transform.localScale = new Vector3(-unitScale_y,unitScale_y,unitScale_y);
	}

	public void SetEnemyEnable(bool b)
	{
		gameObject.SetActive(b);
	}
}
