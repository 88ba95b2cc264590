/*
 * Persisted player state, serialized to JSON through the base class. BigInteger is used for values
 * that can go beyond 64-bit range. Other scripts read and change these fields through
 * SavableSingleton<SaveData>.Instance, and changes last only after Save runs. The helper classes
 * below hold per-skill, per-sub-unit and per-boss records.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

public class SaveData : SavableSingleton<SaveData>
{
    public int resetAmount = 0;
    public int allFriendCount;
    public int totalPlayTimeSeconds;
    public int timeBug;
    public int beforePlayTimeInt;
    public int ticket;
    public int bossHpDamaged;
    public int subUnitMaxIndex = 0;
    /// <summary>
    /// BigInteger values are stored as decimal strings by the exporter registered in the base
    /// class.
    /// </summary>
    public BigInteger gold = new BigInteger("0");
    public BigInteger takeOverGold = new BigInteger("0");
    public DateTime beforeDataTime = DateTime.Now;

    /// <summary>
    /// On/off flags are stored as 1 or 0. Setting treats 0 as off.
    /// </summary>
    public int bgmBoolInt = 1;
    public int seBoolInt = 1;
    public int effectBool = 1;

    public int nowMainStage = 1;
    public int nowSubStage = 1;

    public int heroLevel = 1;
    public int heroMaxAmount = 10;
    public int heroCreateAmount = 1;
    public BigInteger nowHeroHp = new BigInteger("1");
    public BigInteger nowHeroAtk = new BigInteger("1");
    public BigInteger nowRealHeroHp = new BigInteger("1");
    public BigInteger nowRealHeroAtk = new BigInteger("1");
    public BigInteger bossNowHp = new BigInteger("0");

    public int[] abilityLevelList = new int[10];
    /// <summary>
    /// Array elements of class type start as null. A fresh save therefore holds no SkillData,
    /// sub-unit or boss objects until something assigns them.
    /// </summary>
    public SkillData[] skillDataList = new SkillData[4];
    public MainBossData[] mainBossDataList = new MainBossData[100];

    public BigInteger nowEnemyStatus = new BigInteger("1");

    public float subEnemyCreateInterval = 5;

    public SubUnitSaveStatus[] subUnitStatusList = new SubUnitSaveStatus[50];

    public ItemSaveData[] itemSaveDataList = new ItemSaveData[100];
   
    /// <summary>
    /// A queue of treasure codes that ItemMaster consumes from index 0. A code below 100 is an item
    /// slot, and a code of 100 or more is an orb amount plus 99.
    /// </summary>
    public List<int> haveTreasureList = new List<int>();
    public int[] selectTreasureImageList = new int[4];
}

public class SkillData
{
    public int skillLevel = 0;
    public float limitTime = 30;
    public float waitTime = 600;
}

public class SubUnitSaveStatus
{
    public int level;
    public int createBool;
    public bool isOpendBool;

    public BigInteger nowHp = new BigInteger("1");
    public BigInteger nowAtk = new BigInteger("1");

    public BigInteger realNowHp = new BigInteger("1");
    public BigInteger realNowAtk = new BigInteger("1");
}

public class UserLogData
{
}

public class MainBossData
{
    public int winCount;
    public bool isIchigeki;
}
