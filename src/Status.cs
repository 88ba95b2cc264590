/*
 * Holds one unit's or enemy's numbers and derives them from SaveData, ItemMaster and GameMaster
 * values. CalcLevelHosei maps level bands to a BigInteger multiplier that scales HP, attack and
 * cost. The level-up methods grow the stored base values in SaveData, then call the matching init
 * to rebuild hp, atk, cost, maxHp and speed; the Check methods compute next-level values without
 * saving. Sub-unit init writes realNowHp and realNowAtk, which main init later sums, while
 * sub-enemy init compounds the shared bottomSubEnemyStatus that main-enemy init reads.
 */
using UnityEngine;
using System.Numerics;

[System.Serializable]
public class Status{

	public string unitName;
	public string englishName;
	public BigInteger hp = 1;
	public BigInteger atk = 1;
	[HideInInspector]
	public float now_moveSpeed;
	[HideInInspector]
	public float now_animSpeed;
	public BigInteger cost = 1;
	/// <summary>
	/// Parsed with new BigInteger and added as a flat amount to sub-unit cost.
	/// </summary>
	public string cost_string = "1";
	public float createInterval;
	public int unitIndex;
	/// <summary>
	/// Added to the stored base HP and attack before each level-up growth step.
	/// </summary>
	public string hosei_string = "1";
	public float kiso_moveSpeed = 0.04f;
	public float kiso_animSpeed = 1;
	[HideInInspector]
	public BigInteger maxHp = 1;
	[HideInInspector]
	public bool isDead;
	[HideInInspector]
	public int level;

	private static BigInteger LEVEL_RATE1 = new BigInteger("1");
	private static BigInteger LEVEL_RATE100 = new BigInteger("10");
	private static BigInteger LEVEL_RATE500 = new BigInteger("100");
	private static BigInteger LEVEL_RATE1000 = new BigInteger("2000");
	private static BigInteger LEVEL_RATE2000 = new BigInteger("50000");
	private static BigInteger LEVEL_RATE5000 = new BigInteger("1000000");
	private static BigInteger LEVEL_RATE10000 = new BigInteger("100000000");
	private static BigInteger LEVEL_RATE100000 = new BigInteger("100000000000");

	/// <summary>
	/// Per-level growth in percent, applied with integer division by 100: 101 means 1% for the main
	/// unit, and 102 means 2% for sub units.
	/// </summary>
	private const int RATE = 101;
	private const int SUBRATE = 102;

	/// <summary>
	/// Returns the multiplier for the level's band; e.g. level 750 falls in 500 to 999 and gets
	/// 100, and any level below 100, negatives included, gets 1.
	/// </summary>
	private BigInteger CalcLevelHosei(int level){
		BigInteger hosei = new BigInteger("1");
		if(level < 100)
		{
			hosei = LEVEL_RATE1;
		}
		else if(level >= 100 && level < 500)
		{
			hosei = LEVEL_RATE100;
		}
		else if(level >= 500 && level < 1000)
		{
			hosei = LEVEL_RATE500;
		}
		else if(level >= 1000 && level < 2000)
		{
			hosei = LEVEL_RATE1000;
		}
		else if(level >=2000 && level < 5000)
		{
			hosei = LEVEL_RATE2000;
		}
		else if(level >=5000 && level < 10000)
		{
			hosei = LEVEL_RATE5000;
		}
		else if(level >=10000 && level < 100000)
		{
			hosei = LEVEL_RATE10000;
		}
		else if(level >= 100000)
		{
			hosei = LEVEL_RATE100000;
		}
		return hosei;
	}


	public BigInteger GetCost()
	{
		// Cost uses the next level's band, so at level 99 the multiplier is already 10.
		return hp*CalcLevelHosei(level+1);
	}


	//・・・・・・・・・・・・・・・・・・・・・・・・
	//メインユニット処理
	//・・・・・・・・・・・・・・・・・・・・・・・・
	//メインユニットの初期化処理
	public void NewMainStatusInit(int level){
		this.level = level;
		BigInteger hosei = CalcLevelHosei(level);
		hp = SaveData.Instance.nowHeroHp;
		atk = SaveData.Instance.nowHeroAtk;
		// Cost is taken from the unscaled base HP, before the band multiplier is applied.
		cost = hp*CalcLevelHosei(level+1);
		hp = hp * hosei;
		atk = atk * hosei;

		//仲間の力を足してステータスを決める。
		BigInteger moveWorldHp = 0;
		BigInteger moveWorldAtk = 0;
		// Adds the real stats of sub units 0 to subUnitMaxIndex-1, scaled by ability levels 2 and
		// 3 as percents. These values come from NewSubStatusInit, so sub units must be initialised
		// first for their current values to count.
		for(int i=0;i<SaveData.Instance.subUnitMaxIndex;i++)
		{
			moveWorldHp += SaveData.Instance.subUnitStatusList[i].realNowHp;
			moveWorldAtk += SaveData.Instance.subUnitStatusList[i].realNowAtk;
		}
		moveWorldHp = moveWorldHp * SaveData.Instance.abilityLevelList[2]/100;
		moveWorldAtk = moveWorldAtk * SaveData.Instance.abilityLevelList[3]/100;
		hp = hp * ItemMaster.Item2_MainHPRate/100*3*ItemMaster.Item11_FriendAmountPower/100 + moveWorldHp;
		atk = atk * ItemMaster.Item0_MainPowerRate/100 + moveWorldAtk;

		// The speed bonus grows by 0.0003 per level and stops at 1.3, which is reached near level
		// 4334.
		float speedHosei = level *0.0003f;
		if(speedHosei > 1.3f)
		{
			speedHosei = 1.3f;
		}

		now_moveSpeed = (kiso_moveSpeed +ItemMaster.Item4_MainMoveSpeed)*Application.targetFrameRate/100 + speedHosei;

		maxHp = hp;

		SaveData.Instance.nowRealHeroHp = hp;
		SaveData.Instance.nowRealHeroAtk = atk;
	}

	//ユニットレベルアップ処理(表に出てるレベルが1つ上がる)
	public void MainUnitLevelUp(int level)
	{
		this.level = level;
		BigInteger hosei = CalcLevelHosei(level);

		// Worked example with base HP 100, hosei_string 1 and level 10 (multiplier 1):
		// (100+1)*101/100 = 102, plus 10*1*2 = 122. Attack adds level*multiplier once instead of
		// twice.
		SaveData.Instance.nowHeroHp = (SaveData.Instance.nowHeroHp + new BigInteger(hosei_string))*RATE/100 + level*hosei*2;
		SaveData.Instance.nowHeroAtk = (SaveData.Instance.nowHeroAtk + new BigInteger(hosei_string))*RATE/100 + level*hosei;

		NewMainStatusInit(level);
	}


	public BigInteger[] CheckLevelUpStatusMain(int nowLevel)
	{
		int level = nowLevel+1;
		BigInteger hosei = CalcLevelHosei(level);
		BigInteger[] maxStatus = new BigInteger[2]{new BigInteger("0"),new BigInteger("0")};
		
		// Same growth as MainUnitLevelUp, times the band multiplier, but the results stay local
		// and SaveData is unchanged.
		maxStatus[0] = hosei * ((SaveData.Instance.nowHeroHp + new BigInteger(hosei_string))*RATE/100 + level*hosei*2);
		maxStatus[1] = hosei * ((SaveData.Instance.nowHeroAtk + new BigInteger(hosei_string))*RATE/100 + level*hosei);

		//仲間の力を足してステータスを決める。
		BigInteger moveWorldHp = 0;
		BigInteger moveWorldAtk = 0;
		for(int i=0;i<SaveData.Instance.subUnitMaxIndex;i++)
		{
			moveWorldHp += SaveData.Instance.subUnitStatusList[i].realNowHp;
			moveWorldAtk += SaveData.Instance.subUnitStatusList[i].realNowAtk;
		}
		moveWorldHp = moveWorldHp * SaveData.Instance.abilityLevelList[2]/100;
		moveWorldAtk = moveWorldAtk * SaveData.Instance.abilityLevelList[3]/100;
		maxStatus[0] = maxStatus[0] * ItemMaster.Item2_MainHPRate/100*3*ItemMaster.Item11_FriendAmountPower/100 + moveWorldHp;
		maxStatus[1] = maxStatus[1] * ItemMaster.Item0_MainPowerRate/100 + moveWorldAtk;

		return maxStatus;
	}

	//・・・・・・・・・・・・・・・・・・・・・・・・
	//サブユニット処理
	//・・・・・・・・・・・・・・・・・・・・・・・・
	//サブユニットのレベルアップ処理
	public void SubUnitLevelUp(int index,int level)
	{
		this.level = level;
		BigInteger hosei = CalcLevelHosei(level);
		// Sub units grow by 2%, and both stats add level*multiplier*3.
		SaveData.Instance.subUnitStatusList[index].nowHp = (SaveData.Instance.subUnitStatusList[index].nowHp + new BigInteger(hosei_string))*SUBRATE/100 + level*hosei*3;
		SaveData.Instance.subUnitStatusList[index].nowAtk = (SaveData.Instance.subUnitStatusList[index].nowAtk + new BigInteger(hosei_string))*SUBRATE/100 + level*hosei*3;

		NewSubStatusInit(level);
	}

	public BigInteger[] CheckLevelUpStatusSub(int index,int nowLevel)
	{
		int level = nowLevel+1;
		BigInteger hosei = CalcLevelHosei(level);
		BigInteger[] maxStatus = new BigInteger[2]{new BigInteger("0"),new BigInteger("0")};
		// Previews SubUnitLevelUp followed by the sub-unit item scaling, leaving SaveData
		// unchanged.
		maxStatus[0] = hosei * ((SaveData.Instance.subUnitStatusList[index].nowHp + new BigInteger(hosei_string))*SUBRATE/100 + level*hosei*3);
		maxStatus[1] = hosei * ((SaveData.Instance.subUnitStatusList[index].nowAtk + new BigInteger(hosei_string))*SUBRATE/100 + level*hosei*3);
		maxStatus[1] = maxStatus[1] * ItemMaster.Item1_SubUnitPowerRate/100 * ItemMaster.Item13_MoveWorldSubPower/100;
		maxStatus[0] = maxStatus[0] * ItemMaster.Item3_SubHPRate/100*3;

		return maxStatus;
	}

	//メインのサブユニットの初期化処理
	public void NewSubStatusInit(int level){
		this.level = level;
		BigInteger hosei = CalcLevelHosei(level);
		hp = SaveData.Instance.subUnitStatusList[unitIndex].nowHp;
		atk = SaveData.Instance.subUnitStatusList[unitIndex].nowAtk;
		cost = hp*CalcLevelHosei(level+1) + new BigInteger(cost_string);
		hp = hp * hosei;
		atk = atk * hosei;
		//サブ移動世界で使う分サブの威力を高める。
		atk = atk * ItemMaster.Item1_SubUnitPowerRate/100 * ItemMaster.Item13_MoveWorldSubPower/100;
		hp = hp * ItemMaster.Item3_SubHPRate/100*3;

		// The sub-unit speed bonus caps at 1 instead of the main unit's 1.3, and no item speed
		// bonus applies.
		float speedHosei = level *0.0003f;
		if(speedHosei > 1f)
		{
			speedHosei = 1f;
		}

		now_moveSpeed = kiso_moveSpeed*Application.targetFrameRate/100 + speedHosei;
		maxHp = hp;

		SaveData.Instance.subUnitStatusList[unitIndex].realNowHp = hp;
		SaveData.Instance.subUnitStatusList[unitIndex].realNowAtk = atk;
	}


	//メインユニットの敵の初期化処理
	public void MainEnemyStatusInit(int level){
		this.level = level;

		// The main enemy sits 10% above the current shared base plus level*2. Item values multiply
		// directly here rather than as percents, and the base itself is left unchanged.
		BigInteger enemyStatus = GameMaster.bottomSubEnemyStatus *11/10 +level*2;

		atk = enemyStatus*2*ItemMaster.Item7_MainEnemyPowerDown;
		hp = enemyStatus*17*ItemMaster.Item9_MainEnemyHPDown;
		cost = GameMaster.bottomSubEnemyStatus*8;
		maxHp = hp;

	}

	//サブユニットの敵の初期化処理
	public void SubEnemyStatusInit(int level, bool treasureBool){
		// Marks a treasure enemy, whose kill gold SubEnemy scales by Item22.
		isTsubo = treasureBool;
		this.level = level;

		// Each call raises the shared base by 30% plus level*2, so every sub enemy set up makes
		// later ones, and the main enemy, stronger. E.g. base 100 at level 3 becomes 136, which
		// gives hp 136*17/10 = 231 before the item percent, and cost 136/56+10 = 12.
		GameMaster.bottomSubEnemyStatus = GameMaster.bottomSubEnemyStatus*13/10 + level*2;

		atk = GameMaster.bottomSubEnemyStatus*ItemMaster.Item6_SubEnemyPowerDown/100;

		hp = GameMaster.bottomSubEnemyStatus*17/10*ItemMaster.Item8_SubEnemyHPDown/100;

		cost = GameMaster.bottomSubEnemyStatus/56+10;
		maxHp = hp;

	}
	[HideInInspector]
	public bool isTsubo;

}
