/*
 * Tests that drive the game through the GameTest helpers and assert on the shared static Save
 * state. Each test sets Save fields first, then starts a scene, lets simulated seconds pass with
 * Wait, presses controls by hierarchy path, and reads text, visibility or Save back. Running
 * "quit" and then Reload checks what outlives a session, while a plain Reload checks what was
 * already written.
 */
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Y ends in a slash so child names append directly; O does not, so callers add the orb index,
    /// as in O + "1/Button" giving "Footer/Other/Orb1/Button".
    /// </summary>
    const string Y = "Footer/Hero/Yusha/", O = "Footer/Other/Orb";

    /// <summary>
    /// Starts a fresh Game scene and lets one second pass before pressing the create button. It
    /// then runs the clock for the given seconds so the caller's asserts see the results.
    /// </summary>
    static void Summon(double seconds)
    {
        Start("Game");
        Wait(1);
        Tap(Y + "CreateButton");
        Wait(seconds);
    }

    [Fact]
    public void LevelFactorBandsAndLevelUp()
    {
        // Each pair is a level and the cost expected from a Status stored one level lower, so (99,
        // "1") and (100, "10") show the cost stepping from 1 to 10 between stored levels 98 and
        // 99.
        var bands = new (int, string)[] { (99, "1"), (100, "10"), (499, "10"), (500, "100"), (1000, "2000"), (2000, "50000"), (5000, "1000000"), (10000, "100000000"), (50000, "100000000"), (99999, "100000000"), (100000, "100000000000") };
        foreach ((int level, string factor) in bands)
        {
            // With hp fixed at 1, the asserted cost is exactly the listed band value.
            Assert.Equal(new BigInteger(factor), new Status { hp = 1, level = level - 1 }.GetCost());
        }
        Save.nowHeroHp = Save.nowHeroAtk = 1000;
        var hero = new Status();
        // The preview is taken at 49999 and then compared with the result of leveling to 50000, so
        // the check method takes the level one below the target.
        BigInteger[] preview = hero.CheckLevelUpStatusMain(49999);
        hero.MainUnitLevelUp(50000);
        Assert.Equal((new BigInteger("10000000001011"), new BigInteger("5000000001011")), (Save.nowHeroHp, Save.nowHeroAtk));
        Assert.Equal((preview[0], preview[1]), (hero.hp, hero.atk));
        // The friend slot is reset first, and its preview uses the same one-below convention: 1999
        // against a level-up to 2000.
        Save.subUnitStatusList[0] = new SubUnitSaveStatus();
        var friend = new Status();
        preview = friend.CheckLevelUpStatusSub(0, 1999);
        friend.SubUnitLevelUp(0, 2000);
        Assert.Equal((preview[0], preview[1]), (friend.hp, friend.atk));
    }

    [Fact]
    public void SuperLevelUpRunsToTheNextRoundAndPays()
    {
        // The same scenario runs once for the hero panel and once for the first friend panel, with
        // Save rebuilt on each pass.
        foreach (string panel in new[] { Y, "Footer/Friends/Friend0/" })
        {
            Save.gold = new BigInteger("1000000000000");
            Save.heroLevel = 10;
            Save.subUnitMaxIndex = 1;
            Save.subUnitStatusList[0] = new SubUnitSaveStatus { level = 10, isOpendBool = true };
            Start("Game");
            Tap(panel + "LeftButton");
            // A single press takes level 10 straight to 20 and spends some of the 10^12 gold.
            Assert.Equal(20, panel == Y ? Save.heroLevel : Save.subUnitStatusList[0].level);
            Assert.True(Save.gold < new BigInteger("1000000000000"));
            Wait(0.1);
            // The short waits let the Cost label refresh. Setting gold to that cost plus one and
            // pressing again must give level 21 with exactly 1 gold left, so the label shows the
            // exact price of that step.
            Save.gold = new BigInteger(Text(panel + "Cost")) + 1;
            Wait(0.1);
            Tap(panel + "LeftButton");
            Assert.Equal((21, (BigInteger)1), (panel == Y ? Save.heroLevel : Save.subUnitStatusList[0].level, Save.gold));
        }
        // At level 1000 with 10^40 gold, a right button appears and the labels read x100 and
        // x1000. A left press then adds exactly 100 levels.
        Save.heroLevel = 1000;
        Save.gold = new BigInteger("1" + new string('0', 40));
        Start("Game");
        Assert.True(Shown(Y + "RightButton"));
        Assert.Equal(("x100", "x1000"), (Text(Y + "LeftButton/Text"), Text(Y + "RightButton/Text")));
        Tap(Y + "LeftButton");
        Assert.Equal(1100, Save.heroLevel);
    }

    [Fact]
    public void BossDeath()
    {
        // Atk 40000 with item 27 owned brings 720 gold after 3.5 seconds and sets isIchigeki on
        // the first boss entry.
        Save.nowHeroAtk = 40000;
        Save.itemSaveDataList[27] = new ItemSaveData { level = 1 };
        Summon(3.5);
        Assert.Equal(720, Save.gold);
        Assert.True(Save.mainBossDataList[0].isIchigeki);

        // Starting at stage 101, sub stage 5 with strong attack, a win grows the boss list to 200
        // entries. It also records one win at index 100 and moves on to stage 102, sub stage 15.
        Save.nowMainStage = 101;
        Save.nowSubStage = 5;
        Save.nowHeroAtk = 1000000;
        Summon(3.5);
        Assert.Equal(200, Save.mainBossDataList.Length);
        Assert.Equal(1, Save.mainBossDataList[100].winCount);
        Assert.Equal((102, 15), (Save.nowMainStage, Save.nowSubStage));

        // This win is cut short by quit and reload. The restarted scene must show the boss at
        // 10600 hp with its bar between 0.34 and 0.35 wide, so boss damage outlives the quit; a
        // second summon then finishes it.
        Save.nowMainStage = Save.nowSubStage = 1;
        Save.nowEnemyStatus = 1;
        Save.gold = 0;
        Save.nowHeroAtk = 20000;
        Summon(3.5);
        Program.Run("quit");
        Reload();
        Start("Game");
        Assert.Equal(10600, Boss.status.hp);
        Assert.InRange(Find("Header/HpBarBG/HpBar").transform.localScale.x, 0.34f, 0.35f);
        Wait(1);
        Tap(Y + "CreateButton");
        Wait(3.5);
        Assert.True(Boss.isDead);
    }

    [Fact]
    public void ItemsLowerTheEnemies()
    {
        // Baselines are read before items 6 and 9 are set, and the scene is restarted so the items
        // take effect.
        Start("Game");
        (BigInteger atk, BigInteger hp) = (Find("SubWorld/Enemy0").GetComponent<SubEnemy>().status.atk, Boss.status.hp);
        Save.itemSaveDataList[6] = new ItemSaveData { level = 1 };
        Save.itemSaveDataList[9] = new ItemSaveData { level = 1 };
        Start("Game");
        Assert.Equal(("3", "2"), (atk.ToString(), Find("SubWorld/Enemy0").GetComponent<SubEnemy>().status.atk.ToString()));
        // The boss hp check uses integer division, so it expects 95 percent of the baseline with
        // the remainder dropped.
        Assert.Equal(hp * 95 / 100, Boss.status.hp);
    }

    [Fact]
    public void SubEnemyPaysHealsAndComesBack()
    {
        Save.nowEnemyStatus = 1000;
        Save.skillDataList[0] = new SkillData { skillLevel = 1, waitTime = 0 };
        Start("Game");
        SubEnemy[] e = Enumerable.Range(0, 3).Select(i => Find("SubWorld/Enemy" + i).GetComponent<SubEnemy>()).ToArray();
        // With no special flag, a kill pays 66 gold. A flagged enemy killed while Skill0 is active
        // pays 264, four times as much.
        e[0].status.isTsubo = false;
        e[0].Damage(e[0].status.maxHp);
        Assert.Equal(66, Save.gold);
        e[1].status.isTsubo = true;
        Tap("SkillBar/Skill0");
        e[1].Damage(e[1].status.maxHp);
        Assert.Equal(66 + 264, Save.gold);

        // Setting heelCount to 0 restarts the heal timer. Healing never goes past maxHp: one lost
        // point comes back within 5.1 seconds and hp ends at exactly 3757.
        Assert.Equal(3757, e[2].status.maxHp);
        e[2].Damage(1);
        e[2].heelCount = 0;
        Wait(5.1);
        Assert.Equal(3757, e[2].status.hp);
        e[2].Damage(3756);
        e[2].heelCount = 0;
        // From hp 1, nothing heals by 4.9 seconds; by 5.1 seconds hp has risen by 371.
        Wait(4.9);
        Assert.Equal(1, e[2].status.hp);
        Wait(0.2);
        Assert.Equal(1 + 371, e[2].status.hp);

        // After a kill, the y scale is 0 within half a second. The enemy is still dead at 5
        // seconds and back by 5.4 with full hp and scale 1.
        e[2].Damage(e[2].status.maxHp);
        Wait(0.5);
        Assert.Equal(0f, e[2].transform.localScale.y);
        Wait(4.5);
        Assert.True(e[2].isDead);
        Wait(0.4);
        Assert.False(e[2].isDead);
        Assert.Equal((e[2].status.maxHp, 1f), (e[2].status.hp, e[2].transform.localScale.y));
    }

    [Fact]
    public void SubStageStopsAtTheTenthAndUnitsGoBack()
    {
        // At the tenth sub stage with a strong hero and all four treasure slots set to 2, the hero
        // leaves between 8.3 and 8.9 seconds after start. Slots 1 to 3 are cleared, and the stage
        // stays at 10.
        Save.nowSubStage = 10;
        Save.nowHeroAtk = 1000000;
        Save.nowHeroHp = 1000000;
        Save.selectTreasureImageList = new[] { 2, 2, 2, 2 };
        Start("Game");
        Wait(1);
        Tap("SubWorld/MainUnitCreateButton");
        Wait(7.3);
        Assert.Equal(1, Header.heroCount);
        Wait(0.6);
        Assert.Equal(0, Header.heroCount);
        Assert.Equal(new[] { 2, 0, 0, 0 }, Save.selectTreasureImageList);
        Wait(1.5);
        Assert.Equal(("10", 10), (Text("SubWorld/Text"), Save.nowSubStage));
        // At least one active sub unit must have been moved left of x = -2.
        Assert.Contains(All(), g => g.activeInHierarchy && g.tag == "SubUnit" && g.transform.position.x < -2);
    }

    [Fact]
    public void TreasureRarityGivesItsNumbers()
    {
        Start("Game");
        TreasureObject main = Find("Boss/Treasure").GetComponent<TreasureObject>();
        TreasureObject sub = Find("SubWorld/Treasure").GetComponent<TreasureObject>();
        // Row r - 1 lists the treasure numbers allowed for rarity r. Row 1 holds only 100, and row
        // 2 holds 0 to 9 plus 109.
        int[][] numbers = { new[] { 100 }, Enumerable.Range(0, 10).Append(109).ToArray(), Enumerable.Range(10, 10).ToArray(), Enumerable.Range(20, 10).ToArray() };
        for (int i = 0; i < 300; i++)
        {
            // For the first 150 rounds slot 1 starts at 0; after that it cycles through 1 to 4 via
            // i % 4 + 1.
            Save.selectTreasureImageList = new[] { 0, i < 150 ? 0 : i % 4 + 1, 0, 0 };
            main.TreasureInit();
            sub.SubTreasureInit(1);
            int r = Save.selectTreasureImageList[0], s = Save.selectTreasureImageList[1];
            Assert.InRange(r, 2, 4);
            // The main treasure must land on rarity 2 to 4 and a number below 100, so 100 and 109
            // never occur there.
            Assert.Contains(main.treasureNumber, numbers[r - 1].Where(n => n < 100));
            Assert.InRange(s, 1, 4);
            Assert.Contains(sub.treasureNumber, numbers[s - 1]);
            Assert.Equal("Treasure" + s, Find("SubWorld/Treasure/TreasureImage").GetComponent<SpriteRenderer>().sprite.name);
        }
        // A slot value of -1 makes the sub treasure hide itself.
        Save.selectTreasureImageList[1] = -1;
        sub.SubTreasureInit(1);
        Assert.False(Shown("SubWorld/Treasure"));
    }

    [Fact]
    public void SkillRunsThenWaits()
    {
        // Skill 0 is not usable until its 2-second wait runs out. Once used, it shows 2 on its
        // timer.
        Save.skillDataList[0] = new SkillData { skillLevel = 1, limitTime = 3, waitTime = 2 };
        Start("Game");
        Assert.Equal("1", Text("SkillBar/Skill0/Time"));
        Assert.False(Can("SkillBar/Skill0"));
        Wait(2);
        Assert.True(Can("SkillBar/Skill0"));
        Tap("SkillBar/Skill0");
        Assert.Equal("2", Text("SkillBar/Skill0/Time"));
        Program.Run("quit");
        Reload();
        // After quit and reload, the wait is stored as 300. The displayed count then falls to 288
        // or 289 over the next 13 seconds, and a second quit stores exactly the displayed value.
        Assert.Equal(300, Save.skillDataList[0].waitTime);
        Wait(3);
        Assert.False(Shown("MainWorld/GoldUpEffect") || Can("SkillBar/Skill0"));
        Wait(10);
        Assert.Matches("^28[89]$", Text("SkillBar/Skill0/Time"));
        Program.Run("quit");
        Reload();
        Assert.Equal(int.Parse(Text("SkillBar/Skill0/Time")), Save.skillDataList[0].waitTime);
    }

    [Fact]
    public void SkillEffects()
    {
        // Skill 1 at level 5 turns a base attack of 10 into a hero with hp 4 and atk 15.
        Save.nowHeroAtk = 10;
        Save.ticket = 5;
        Save.skillDataList[1] = new SkillData { skillLevel = 5, waitTime = 0 };
        Save.skillDataList[2] = new SkillData { skillLevel = 1, waitTime = 0 };
        Save.skillDataList[3] = new SkillData { skillLevel = 2, waitTime = 0, limitTime = 3 };
        Start("Game");
        Wait(1);
        Tap("SkillBar/Skill1");
        Tap(Y + "CreateButton");
        Status hero = All().First(g => g.activeInHierarchy && g.tag == "MyUnit").GetComponent<Character>().status;
        Assert.Equal(((BigInteger)4, (BigInteger)15), (hero.hp, hero.atk));
        Tap("SkillBar/Skill2");
        Assert.True(Shown("MainWorld/Monster"));
        Wait(1.5);
        // Skill 2 must take a positive whole multiple of 131 from the boss's 30600 hp within 1.5
        // seconds.
        BigInteger lost = 30600 - Boss.status.hp;
        Assert.True(lost > 0 && lost / 131 * 131 == lost);
        Tap("SkillBar/Skill3");
        Assert.True(Shown("Skill4Dialog"));
        Tap("Skill4Dialog/CloseButton");
        Assert.False(Shown("Skill4Dialog"));
        Wait(3);
        Tap(O + "1/Button");
        Tap("SkillBar/Skill3");
        Tap("Skill4Dialog/AdButton");
        Assert.False(Shown("Skill4Dialog"));
        // The ad path in the dialog lowers tickets from 5 to 2. A plain Reload still shows 2, so
        // the spend was already saved.
        Assert.Equal(2, Save.ticket);
        Reload();
        Assert.Equal(2, Save.ticket);
    }

    [Fact]
    public void OrbButtonsWantOrbsAndRest()
    {
        // Orb 2 starts disabled, and pressing orb 0 enables orb 1. Orb 0 is unusable at 1.8
        // seconds and usable again by 2.1; pressing orb 1 then disables orb 0 and enables orb 3.
        Save.ticket = 9;
        Start("Game");
        Assert.False(Can(O + "2/Button"));
        Tap(O + "0/Button");
        Assert.True(Can(O + "1/Button"));
        Wait(1.8);
        Assert.False(Can(O + "0/Button"));
        Wait(0.3);
        Assert.True(Can(O + "0/Button"));
        Tap(O + "1/Button");
        Assert.False(Can(O + "0/Button"));
        Assert.True(Can(O + "3/Button"));
    }

    [Fact]
    public void ResetMessagesByCount()
    {
        // LANGUAGE selects the language, and resetAmount is set one below the count shown. The
        // review dialog appears only for count 3, and the first 20 characters identify the
        // message.
        string Message(int count, string language)
        {
            System.Environment.SetEnvironmentVariable("LANGUAGE", language);
            Save.resetAmount = count - 1;
            Start("Reset");
            Wait(3);
            Assert.Equal(count == 3, Shown("Canvas/ReViewDialog"));
            return Text("Canvas/Content").Substring(0, 20);
        }
        var ja = Enumerable.Range(1, 5).Select(c => Message(c, "ja")).ToList();
        Assert.Equal(5, ja.Distinct().Count());
        Assert.Equal("崩壊した世界数 x 5", Text("Canvas/Amount"));
        // Count 7 brings back the message for count 2, and the English messages for counts 1 and 4
        // are the same.
        Assert.Equal(ja[1], Message(7, "ja"));
        Assert.Equal(Message(1, "en"), Message(4, "en"));
    }

    [Fact]
    public void SaveKeepsBigNumbers()
    {
        // The values go beyond the range of long, include a negative number, and leave friend slot
        // 0 empty. Each must come back unchanged through Save and Reload.
        Save.gold = new BigInteger("123456789012345678901234567890");
        Save.subUnitStatusList[1] = new SubUnitSaveStatus { realNowAtk = new BigInteger("-98765432109876543210") };
        Save.mainBossDataList[0] = new MainBossData { winCount = 2, isIchigeki = true };
        Save.haveTreasureList.Add(105);
        Save.Save();
        Reload();
        Assert.Equal(new BigInteger("123456789012345678901234567890"), Save.gold);
        Assert.Equal(new BigInteger("-98765432109876543210"), Save.subUnitStatusList[1].realNowAtk);
        Assert.Null(Save.subUnitStatusList[0]);
        Assert.Equal((2, true), (Save.mainBossDataList[0].winCount, Save.mainBossDataList[0].isIchigeki));
        Assert.Equal(new[] { 105 }, Save.haveTreasureList);
        // A field that was never set reloads with 5 seconds as its value.
        Assert.Equal(5f, Save.subEnemyCreateInterval);
    }

    [Fact]
    public void PurchaseAnswersUnpaidAndTakesOnePressAtATime()
    {
        Start("Game");
        Button buy = Find("Footer/Other/Kakin/Buy1").GetComponent<Button>();
        // Two presses in the same frame followed by one step must log the failure message only
        // once.
        buy.onClick.Invoke();
        buy.onClick.Invoke();
        Engine.Step();
        Assert.Single(Regex.Matches(log.ToString(), "購入失敗"));
        Tap("Footer/Other/Kakin/Buy0");
        Assert.Equal(2, Regex.Matches(log.ToString(), "購入失敗").Count);
        // Together with the second failure, the log names orb50, and no tickets are granted.
        Assert.Contains("orb50", log.ToString());
        Assert.Equal(0, Save.ticket);
    }

    [Fact]
    public void DamageTextShortensFromAMillion()
    {
        // Below a million in size, values print as plain digits. From a million on, they take two
        // decimals and an exponent, and extra digits are cut off rather than rounded: 9876 × 10^27
        // gives 9.87e30, not 9.88e30.
        Assert.Equal("999999", DamageText.DamageTextChanger(999999));
        Assert.Equal("-999999", DamageText.DamageTextChanger(-999999));
        Assert.Equal("1.00e6", DamageText.DamageTextChanger(1000000));
        Assert.Equal("-1.23e6", DamageText.DamageTextChanger(-1234567));
        Assert.Equal("9.87e30", DamageText.DamageTextChanger(new BigInteger("9876" + new string('0', 27))));
    }
}
