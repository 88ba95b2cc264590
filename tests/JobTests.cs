/*
 * Plays the game end to end through GameTest's helpers. Each test seeds SaveData fields, starts
 * the Prologue, Game or Reset scene, taps objects by path, advances the game with Wait, and checks
 * the labels, visibility and save values that result. Costs, rewards and stats are checked as
 * exact numbers, and several tests compare against each other: for example, Skills relies on the
 * 253 gold that Settings gets from the same moves. Y and F0 end in a slash, so child names can be
 * appended to them.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

// One test for each thing the player does, played from the start's scenes.
public class JobTests : GameTest
{
    const string Y = "Footer/Hero/Yusha/", F0 = "Footer/Friends/Friend0/";

    [Fact]
    public void Prologue()
    {
        Start("Prologue");
        Wait(1);
        string early = Text("Canvas/Text");
        Tap("Canvas/Screen");
        Wait(1);
        // After one second only 3 to 10 characters of the first page are typed. StartsWith takes
        // early as the expected prefix of the full page shown after the tap.
        Assert.InRange(early.Length, 3, 10);
        Assert.StartsWith(early, Text("Canvas/Text"));
        Assert.EndsWith("時を超えることのできる勇者よ。", Text("Canvas/Text"));
        // Pages 2 to 11 each get a tap, a short wait, a second tap and two seconds. The start
        // button must stay hidden through all ten, and only the tap after the last page shows it.
        for (int page = 2; page <= 11; page++)
        {
            Tap("Canvas/Screen");
            Wait(0.1);
            Tap("Canvas/Screen");
            Wait(2);
            Assert.False(Shown("Canvas/StartButton"));
        }
        Assert.EndsWith("頼むぞ。    \n勇者よ", Text("Canvas/Text"));
        Tap("Canvas/Screen");
        Assert.True(Shown("Canvas/StartButton"));
        Tap("Canvas/StartButton");
        Assert.Equal("1", Text("SubWorld/Text"));
    }

    [Fact]
    public void SummonHeroes()
    {
        Save.heroMaxAmount = 1;
        Save.heroCreateAmount = 2;
        Save.abilityLevelList[0] = 1;
        Save.itemSaveDataList[23] = new ItemSaveData { isGotBool = true, level = 1 };
        Start("Game");
        Tap(Y + "CreateButton");
        // The first tap comes before any wait and must create nothing. After a second, each tap
        // adds heroCreateAmount = 2: first 2 alive, then 4. A further tap stays at 4 and shows
        // YusyaLimit.
        Assert.Equal(0, Header.heroCount);
        Wait(1);
        Tap(Y + "CreateButton");
        Assert.Equal(2, Alive("MyUnit"));
        Assert.Contains(All(), g => g.name == "CreateEffect" && g.activeInHierarchy);
        Tap(Y + "CreateButton");
        Assert.Equal(4, Header.heroCount);
        Assert.False(Shown("YusyaLimit"));
        Tap(Y + "CreateButton");
        Assert.Equal(4, Alive("MyUnit"));
        Assert.True(Shown("YusyaLimit"));
        Tap("YusyaLimit/CloseButton");
        Assert.False(Shown("YusyaLimit"));
    }

    [Fact]
    public void FightTheBoss()
    {
        Save.nowHeroAtk = 20000;
        Save.nowHeroHp = 10000;
        Start("Game");
        Wait(1);
        Tap(Y + "CreateButton");
        Wait(3.5);
        Assert.Equal("20000", Text("MainWorld/EffectCanvas/EnemyText"));
        Assert.Equal("+253", Text("MainWorld/EffectCanvas/GoldText"));
        Assert.Equal("253", Text("Header/Gold"));
        // 10600 left after a 20000 hit means the boss had 30600, and 10600 / 30600 ≈ 0.346 is the
        // bar's expected x scale.
        Assert.Equal(10600, Save.bossNowHp);
        Assert.InRange(Find("Header/HpBarBG/HpBar").transform.localScale.x, 0.34f, 0.35f);
        Wait(1);
        // One more second adds 120 gold (253 to 373). It also moves the game to main stage 2, sub
        // stage 11, with bossHpDamaged back at 0 and one non-one-hit win recorded.
        Assert.Equal(373, Save.gold);
        Assert.Equal((2, 11, 0), (Save.nowMainStage, Save.nowSubStage, Save.bossHpDamaged));
        Assert.Equal((1, false), (Save.mainBossDataList[0].winCount, Save.mainBossDataList[0].isIchigeki));
        Wait(1.5);
        Assert.True(Shown("MainWorld/ClearEffect"));
        Wait(1);
        Assert.Equal("12", Text("SubWorld/Text"));
        // The next boss must have more than the 30600 the first one started with.
        Assert.True(Boss.status.hp > 30600);
        Wait(1);
        Assert.True(GameMaster.isMainPlaying);
    }

    [Fact]
    public void LevelUpTheHero()
    {
        Save.gold = 1000000;
        Start("Game");
        Assert.Equal(("Lv.1", "3", "1", "1"), (Text(Y + "Level"), Text(Y + "Hp"), Text(Y + "Atk"), Text(Y + "Cost")));
        Assert.False(Shown(Y + "LeftButton") || Shown(Y + "RightButton"));
        string speed = Text(Y + "Speed");
        // The preview shows the Lv.1 to Lv.2 gains: 3 + 15 = 18 Hp and 1 + 3 = 4 Atk, the values
        // checked after the level-up. The preview hides again within 1.4 s.
        Tap(Y + "PlusButton");
        Assert.Equal(("+ 15", "+ 3"), (Text(Y + "PlusHp"), Text(Y + "PlusAtk")));
        Wait(1.4);
        Assert.False(Shown(Y + "PlusHp"));
        Tap(Y + "LevelUpButton");
        Assert.Equal(("Lv.2", "18", "4", "6"), (Text(Y + "Level"), Text(Y + "Hp"), Text(Y + "Atk"), Text(Y + "Cost")));
        Assert.NotEqual(speed, Text(Y + "Speed"));
        // Lv.1 to Lv.2 costs 1 gold, the Cost shown at Lv.1.
        Assert.Equal(999999, Save.gold);
        for (int i = 0; i < 8; i++)
        {
            Tap(Y + "LevelUpButton");
        }
        // Eight more level-ups, up to Lv.10, cost 356, which makes 357 since the start. After them
        // only LeftButton is shown.
        Assert.Equal(1000000 - 357, Save.gold);
        Assert.True(Shown(Y + "LeftButton") && !Shown(Y + "RightButton"));
        Tap(Y + "LeftButton");
        Assert.Equal("Lv.20", Text(Y + "Level"));
        Assert.Equal(20, Save.heroLevel);
        // LeftButton jumps ten levels, to Lv.20, for 2518 more.
        Assert.Equal(1000000 - 357 - 2518, Save.gold);
        Save.gold = 458 + 100;
        Wait(0.1);
        Tap(Y + "LeftButton");
        // With 558 gold, LeftButton buys only the one level it can pay for. Lv.21 costs 458, which
        // leaves 100.
        Assert.Equal((21, (BigInteger)100), (Save.heroLevel, Save.gold));
        Save.gold = 0;
        Wait(0.1);
        Assert.False(Can(Y + "LevelUpButton") || Can(Y + "LeftButton"));
    }

    [Fact]
    public void ShareTheLevel()
    {
        Save.heroLevel = 7;
        Start("Game");
        Tap(Y + "ShareButton");
        Assert.Contains("[share stand-in] ", log.ToString());
        Assert.Contains("レベルは7\n", log.ToString());
    }

    [Fact]
    public void SubStage()
    {
        Save.nowHeroAtk = 1000;
        Save.nowHeroHp = 100;
        Start("Game");
        Wait(1);
        Assert.Equal("1", Text("SubWorld/Text"));
        SubEnemy first = Find("SubWorld/Enemy0").GetComponent<SubEnemy>();
        Assert.Equal(first.status.maxHp, first.status.hp);
        Assert.Equal(1f, Find("SubWorld/Enemy0/HpBarBG/SubBar").transform.localScale.x);
        Tap("SubWorld/MainUnitCreateButton");
        Wait(3);
        Assert.True(first.isDead);
        Assert.Equal(0f, Find("SubWorld/Enemy0/HpBarBG/SubBar").transform.localScale.x);
        // Killing the first enemy pays one of two amounts, 20 or 60.
        Assert.Contains(Save.gold, new BigInteger[] { 20, 60 });
        Assert.Equal(0f, first.transform.localScale.y);
        Wait(6);
        Assert.Equal("2", Text("SubWorld/Text"));
        Assert.Equal(2, Save.nowSubStage);
        // Clearing stage 1 adds exactly one treasure, and OpenButton shows with it.
        Assert.Single(Save.haveTreasureList);
        Assert.True(Shown("Footer/Other/OpenButton"));
        // The same SubEnemy object fights again at stage 2, so isDead is back to false.
        Assert.False(first.isDead);
    }

    [Fact]
    public void Friends()
    {
        Save.gold = 1000;
        Start("Game");
        Wait(0.1);
        Assert.True(Shown(F0 + "Closed") && Shown("Footer/FriendsButton/New"));
        Assert.False(Shown("Footer/Friends/Friend1"));
        Tap(F0 + "LevelUpButton");
        Wait(0.1);
        // Opening Friend0 costs 101 gold (1000 to 899) and counts in both subUnitMaxIndex and
        // allFriendCount. Friend1 then shows but cannot be bought yet, and Friend2 stays hidden.
        Assert.Equal(899, Save.gold);
        Assert.Equal((1, 1), (Save.subUnitMaxIndex, Save.allFriendCount));
        Assert.Equal("Lv.1", Text(F0 + "Level"));
        Assert.False(Shown(F0 + "Closed") || Shown("Footer/FriendsButton/New"));
        Assert.True(Shown("Footer/Friends/Friend1"));
        Assert.False(Shown("Footer/Friends/Friend2") || Can("Footer/Friends/Friend1/LevelUpButton"));
        Tap(F0 + "PlusButton");
        Assert.Equal(("+ 21", "+ 7"), (Text(F0 + "PlusHp"), Text(F0 + "PlusAtk")));
        Tap(F0 + "LevelUpButton");
        Assert.Equal("Lv.2", Text(F0 + "Level"));
        Wait(5);
        Assert.Equal(1, Header.subCount);
        Assert.Equal(1, Alive("SubUnit"));
        Tap(F0 + "YasumiButton");
        Assert.True(Shown(F0 + "Yasumi"));
        // While createBool is 1, subCount stays at 1 for six seconds. Tapping again sets it to 0,
        // and five seconds later a second unit is counted.
        Assert.Equal(1, Save.subUnitStatusList[0].createBool);
        Wait(6);
        Assert.Equal(1, Header.subCount);
        Tap(F0 + "YasumiButton");
        Assert.Equal(0, Save.subUnitStatusList[0].createBool);
        Wait(5);
        Assert.Equal(2, Header.subCount);
    }

    [Fact]
    public void Abilities()
    {
        Save.gold = 1000;
        Save.abilityLevelList = new[] { 0, 20, 40, 50, 0, 0, 0, 0, 0, 0 };
        Save.subUnitMaxIndex = 1;
        Save.subUnitStatusList[0] = new SubUnitSaveStatus { level = 1, isOpendBool = true, nowHp = 100, nowAtk = 1000 };
        Start("Game");
        Wait(0.1);
        // The hero's 123 and 501 differ from the default 3 and 1, and the 4.0 sec interval shows,
        // only through the preset ability levels and friend status above.
        Assert.Equal("4.0 sec", Text(F0 + "UnitSubBG/IntervalText"));
        Assert.Equal(("123", "501"), (Text(Y + "Hp"), Text(Y + "Atk")));
        Assert.Equal(("Lv.0", "500"), (Text("Footer/Power/Ability0/Level"), Text("Footer/Power/Ability0/Cost")));
        Assert.False(Can("Footer/Power/Ability1/LevelUpButton"));
        Tap("Footer/Power/Ability0/LevelUpButton");
        // Ability0's first level costs 500, half the 1000 gold. The next level costs 90500, more
        // than is left, so the button locks.
        Assert.Equal(("Lv.1", "90500"), (Text("Footer/Power/Ability0/Level"), Text("Footer/Power/Ability0/Cost")));
        Assert.Equal(1, Save.abilityLevelList[0]);
        Assert.Equal(500, Save.gold);
        Assert.False(Can("Footer/Power/Ability0/LevelUpButton"));
    }

    [Fact]
    public void Skills()
    {
        Save.gold = 30000;
        Start("Game");
        Wait(1);
        Assert.False(Can("SkillBar/Skill0"));
        Assert.Equal("？", Text("SkillBar/Skill0/Time"));
        Tap("Footer/Power/Skill0/LevelUpButton");
        // Learning Skill0 costs exactly the 30000 gold preset.
        Assert.Equal((1, (BigInteger)0), (Save.skillDataList[0].skillLevel, Save.gold));
        Assert.True(Shown("SkillBar/Skill0/New") && Can("SkillBar/Skill0"));
        Assert.False(Shown("SkillBar/Skill0/Lock"));
        Tap("SkillBar/Skill0");
        Assert.Equal("29", Text("SkillBar/Skill0/Time"));
        Assert.True(Shown("MainWorld/GoldUpEffect"));
        Assert.False(Can("SkillBar/Skill0") || Shown("SkillBar/Skill0/New"));
        Tap(Y + "CreateButton");
        Wait(3.5);
        // Settings makes the same create-and-wait without the skill and ends at 253, so 279 is the
        // reward raised by GoldUpEffect.
        Assert.Equal(279, Save.gold);
        Wait(27);
        Assert.False(Shown("MainWorld/GoldUpEffect") || Can("SkillBar/Skill0"));
        // Once the effect ends, the timer shows a three-digit value starting with 29 and the slot
        // stays unusable.
        Assert.Matches("^29[0-9]$", Text("SkillBar/Skill0/Time"));
    }

    [Fact]
    public void Treasures()
    {
        Save.nowHeroAtk = 40000;
        Save.selectTreasureImageList[0] = 3;
        Save.haveTreasureList.Add(105);
        Start("Game");
        Assert.True(Shown("Footer/Other/OpenButton") && Shown("Boss/Treasure"));
        Wait(1);
        Tap(Y + "CreateButton");
        Wait(3.5);
        Assert.False(Shown("Boss/Treasure"));
        // Killing the boss clears its treasure mark: -1 replaces the preset 3.
        Assert.Equal(-1, Save.selectTreasureImageList[0]);
        int n = Save.haveTreasureList[1];
        // The boss drop is appended after the preset 105. It must lie in 10 to 19 and is then used
        // as an item index.
        Assert.InRange(n, 10, 19);
        Tap("Footer/Other/OpenButton");
        // Treasures open in list order: 105 first, worth 6 orbs. The second open brings item n to
        // level 1 and empties the list, so the button hides.
        Assert.Equal(6, Save.ticket);
        Assert.Equal(("Parallel Orb", "Get The Parallel Orb +6"), (Text("NewsDialog/Title"), Text("NewsDialog/Disc")));
        Tap("NewsDialog/CloseButton");
        Assert.True(Shown("Footer/Other/OpenButton"));
        Tap("Footer/Other/OpenButton");
        Assert.Equal(1, Save.itemSaveDataList[n].level);
        Assert.True(Shown("NewsDialog") && Shown($"Footer/Other/Items/Item{n}"));
        Assert.Equal(Text($"Footer/Other/Items/Item{n}/Name"), Text("NewsDialog/Title"));
        Assert.False(Shown("Footer/Other/OpenButton"));
    }

    [Fact]
    public void Items()
    {
        const string I = "Footer/Other/Items/Item0/";
        Save.nowHeroAtk = 10;
        Save.itemSaveDataList[0] = new ItemSaveData { isGotBool = true, level = 2 };
        Save.haveTreasureList.Add(0);
        Start("Game");
        Assert.Equal(("Lv.2", "Hero's Sword", "It raises the attack of the hero +30%"), (Text(I + "Level"), Text(I + "Name"), Text(I + "Disc")));
        Assert.True(Shown(I + "Stars/Star2") && !Shown(I + "Stars/Star3"));
        Assert.False(Shown("Footer/Other/Items/Item1"));
        // Item0 at Lv.2 adds 30%, so 10 attack shows as 13. The open raises it to Lv.3, which adds
        // 50%, so after a short wait 10 shows as 15.
        Assert.Equal("13", Text(Y + "Atk"));
        Tap("Footer/Other/OpenButton");
        Assert.Equal("Lv.3", Text(I + "Level"));
        Assert.Equal(("Hero's Sword", "It raises the attack of the hero +50%"), (Text("NewsDialog/Title"), Text("NewsDialog/Disc")));
        Assert.True(Shown("NewsDialog/Stars/Star2") && !Shown("NewsDialog/Stars/Star3"));
        Wait(0.1);
        Assert.Equal("15", Text(Y + "Atk"));
        Tap("NewsDialog/CloseButton");
        Assert.False(Shown("NewsDialog"));
    }

    [Fact]
    public void OrbShop()
    {
        const string O = "Footer/Other/Orb";
        Save.ticket = 19;
        Save.skillDataList[0] = new SkillData { skillLevel = 1, waitTime = 300 };
        Start("Game");
        Wait(0.1);
        Assert.False(Can("SkillBar/Skill0"));
        Tap(O + "0/Button");
        // Orb0 costs 3 orbs (FooterAndHeader goes from 3 to 0), so 16 remain for Orb1, Orb2 and
        // Orb3 to use up, ending at 0.
        Assert.Equal(930000, Save.gold);
        Assert.Equal(("Add Gold", "Add Gold + 930000"), (Text("OtherDialog/Title"), Text("OtherDialog/Disc")));
        Tap("OtherDialog/CloseButton");
        Assert.False(Shown("OtherDialog"));
        Tap(O + "1/Button");
        Assert.Equal("Over Drive!", Text("OtherDialog/Title"));
        // Orb1 makes Skill0 usable despite its preset waitTime of 300.
        Assert.True(Can("SkillBar/Skill0"));
        Tap(O + "2/Button");
        Assert.True(Shown("GacyaAnim"));
        Wait(1.1);
        // After the 1.1 s gacha animation, exactly one item entry is set and the news dialog is
        // open. The animation is gone a second later.
        Assert.Single(Save.itemSaveDataList, d => d != null);
        Assert.True(Shown("NewsDialog"));
        Wait(1);
        Assert.False(Shown("GacyaAnim"));
        Tap(O + "3/Button");
        Assert.Equal(0, Save.ticket);
    }

    [Fact]
    public void BuyOrbs()
    {
        Start("Game");
        Tap("Footer/Other/Kakin/Buy0");
        // With no store available the purchase of orb10 fails, prints this message and grants no
        // orbs.
        Assert.Contains("購入失敗。購入しようとしたのは⇒ orb10", log.ToString());
        Assert.Equal(0, Save.ticket);
    }

    [Fact]
    public void Settings()
    {
        Save.seBoolInt = 0;
        Start("Game");
        Tap("Footer/HeroButton");
        Assert.DoesNotContain("[sound] SE", log.ToString());
        Tap("Header/SettingButton");
        Assert.False(Find("Setting/SE").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Tap("Setting/SE");
        Tap("Setting/BGM");
        Tap("Setting/Effect");
        // SE goes from 0 to 1, while BGM and Effect go to 0, which mutes the music source.
        Assert.Equal((1, 0, 0), (Save.seBoolInt, Save.bgmBoolInt, Save.effectBool));
        Assert.True(SoundManager.Instance.bgmSource.mute);
        Tap("Setting/CloseButton");
        Assert.False(Shown("Setting"));
        Tap("Footer/HeroButton");
        Assert.Contains("[sound] SE button", log.ToString());
        Wait(1);
        Tap(Y + "CreateButton");
        Wait(3.5);
        Assert.Equal(253, Save.gold);
        // With Effect off the same 253 gold is paid, but no gold text object stays active.
        Assert.DoesNotContain(All(), g => g.activeInHierarchy && g.GetComponent<GoldTextObject>() != null);
    }

    [Fact]
    public void Retire()
    {
        Save.resetAmount = 2;
        Save.gold = new BigInteger("499999999");
        Start("Game");
        // 499999999 rounds to 5.00e8 on the label but is one short, so the button unlocks only
        // after += 1.
        Assert.Equal("5.00e8", Text("Footer/Other/Retire/Cost"));
        Assert.False(Can("Footer/Other/Retire/Button"));
        Save.gold += 1;
        Wait(0.1);
        Tap("Footer/Other/Retire/Button");
        Tap("ResetDialog/CloseButton");
        Assert.False(Shown("ResetDialog"));
        // Closing the dialog leaves the reset undone, so the test opens it again and confirms.
        Tap("Footer/Other/Retire/Button");
        Assert.True(Shown("ResetDialog"));
        Tap("ResetDialog/ResetButton");
        Assert.NotNull(Find("ResetMaster"));
        // Confirming creates a ResetMaster and raises resetAmount from 2 to 3.
        Assert.Equal(3, Save.resetAmount);
    }

    [Fact]
    public void Review()
    {
        Start("Game");
        Tap("Footer/Other/Review/Button");
        Assert.Contains("[open URL] https://play.google.com/store/apps/details?id=", log.ToString());
    }

    [Fact]
    public void FooterAndHeader()
    {
        Save.ticket = 3;
        for (int i = 0; i < 5; i++)
        {
            Save.itemSaveDataList[i] = new ItemSaveData();
        }
        Start("Game");
        // The closed footer sits at y -20. Opening Other raises it to 0 and moves the Hero panel
        // out to local y -5000.
        Assert.Equal(-20f, Find("Footer").transform.position.y);
        Assert.Equal(("0", "3"), (Text("Header/Gold"), Text("Header/Orb")));
        Assert.False(Shown("Footer/FriendsButton/New"));
        Tap("Footer/Other/Orb0/Button");
        Wait(0.1);
        Assert.Equal(("930000", "0"), (Text("Header/Gold"), Text("Header/Orb")));
        Assert.True(Shown("Footer/FriendsButton/New"));
        Tap("Footer/OtherButton");
        Assert.Equal(0f, Find("Footer").transform.position.y);
        Assert.Equal((0f, -5000f), (Find("Footer/Other").transform.localPosition.y, Find("Footer/Hero").transform.localPosition.y));
        // The five item entries preset above give a list height of 5 × 130 + 20 = 670.
        Assert.Equal(5 * 130 + 20, Find("Footer/Other/Items").GetComponent<RectTransform>().sizeDelta.y);
        Tap("Footer/CloseButton");
        Assert.Equal(-20f, Find("Footer").transform.position.y);
    }

    [Fact]
    public void SaveAndLoad()
    {
        Save.gold = 100;
        Start("Game");
        Tap(Y + "LevelUpButton");
        // quit must write the prefs file, since Reload copies it. The reload must then hold level
        // 2 and 99 gold, the 1 gold level-up included.
        Program.Run("quit");
        Reload();
        Assert.Equal((2, (BigInteger)99), (Save.heroLevel, Save.gold));
        Start("Game");
        Assert.Equal(("Lv.2", "99"), (Text(Y + "Level"), Text("Header/Gold")));
    }

    [Fact]
    public void Language()
    {
        System.Environment.SetEnvironmentVariable("LANGUAGE", "ja");
        Start("Game");
        Wait(0.1);
        Assert.Equal(("勇者", "勇者", "3個"), (Text("Footer/HeroButton/Text"), Text(Y + "Name"), Text("Footer/Other/Orb0/Amount")));
        Assert.Equal("ゴールドを930000追加する。", Text("Footer/Other/Orb0/Disc"));
        // Changing LANGUAGE and starting again switches every label, so the language is read anew
        // on each Start.
        System.Environment.SetEnvironmentVariable("LANGUAGE", "en");
        Start("Game");
        Wait(0.1);
        Assert.Equal(("Hero", "Hero", "3"), (Text("Footer/HeroButton/Text"), Text(Y + "Name"), Text("Footer/Other/Orb0/Amount")));
    }

    [Fact]
    public void AWorldIsLost()
    {
        Save.resetAmount = 2;
        Save.takeOverGold = 9;
        Save.gold = 1000000000;
        Save.ticket = 5;
        Save.nowMainStage = 5;
        Save.nowSubStage = 45;
        Save.heroLevel = 50;
        Save.nowHeroAtk = 999;
        Save.abilityLevelList[0] = 3;
        Save.subUnitMaxIndex = 1;
        Save.subUnitStatusList[0] = new SubUnitSaveStatus { level = 4 };
        Save.skillDataList[0] = new SkillData { skillLevel = 2 };
        Save.selectTreasureImageList[1] = 2;
        Save.bossHpDamaged = 1;
        Save.itemSaveDataList[3] = new ItemSaveData { level = 2 };
        Start("Reset");
        // The Reset scene counts the reset (2 to 3) as soon as it starts. It must also have saved,
        // since Reload copies the file.
        Assert.Equal("Collapsed World x 3", Text("Canvas/Amount"));
        Reload();
        // Stages, hero level, friends and boss damage start over. Gold becomes takeOverGold 9 and
        // atk 1, and abilities, treasure marks, friend status and skills clear, while the 5 orbs
        // and the item level 2 are kept.
        Assert.Equal((3, 1, 1, 1, 0, 0), (Save.resetAmount, Save.nowMainStage, Save.nowSubStage, Save.heroLevel, Save.subUnitMaxIndex, Save.bossHpDamaged));
        Assert.Equal(((BigInteger)9, (BigInteger)1), (Save.gold, Save.nowHeroAtk));
        Assert.Equal((0, 0), (Save.abilityLevelList[0], Save.selectTreasureImageList[1]));
        Assert.Null(Save.subUnitStatusList[0]);
        Assert.Null(Save.skillDataList[0]);
        Assert.Equal((5, 2), (Save.ticket, Save.itemSaveDataList[3].level));
        Wait(2);
        Assert.InRange(Text("Canvas/Content").Length, 5, 20);
        // The argument order is reversed from usual: the text typed so far must be a prefix of
        // this sentence.
        Assert.StartsWith(Text("Canvas/Content"), "I was not able to save this world.");
        Assert.True(Shown("Canvas/ReViewDialog"));
        Tap("Canvas/ReViewDialog/ReviewButton");
        Assert.Contains("[open URL] https://", log.ToString());
        Tap("Canvas/ReViewDialog/CloseButton");
        Assert.False(Shown("Canvas/ReViewDialog"));
        Tap("Canvas/GameButton");
        Assert.Contains("[ad stand-in]", log.ToString());
        Wait(2.9);
        Assert.Null(Find("Footer"));
        Wait(0.2);
        Assert.Equal(("1", "Lv.1", "9"), (Text("SubWorld/Text"), Text(Y + "Level"), Text("Header/Gold")));
    }
}
