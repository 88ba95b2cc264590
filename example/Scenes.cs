// The scenes and Resources assets of the game, built from the project's classes and wired as the
// engine's inspector would. Sprites stay blank.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every scene and Resources prefab in code, wiring components the way the inspector would.
/// Register hands the engine one builder per scene name and one factory per resource path. Each
/// scene builder then creates its root objects and links them through public fields, private
/// fields, button listeners and animation events. Sprites and audio clips carry only a name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Thirty rows of item names, with Japanese in column 0 and English in column 1. Row i is
    /// written into the private fields of Item i by Items, whose loop runs to 30, so this table
    /// must have at least thirty rows or the lookup throws.
    /// </summary>
    static readonly string[,] itemNames =
    {
        { "勇者の剣", "Hero's Sword" }, { "仲間の剣", "Warriors' Sword" }, { "勇者の鎧", "Hero's Armor" },
        { "仲間の鎧", "Warriors' Armor" }, { "勇者の靴", "Hero's Boots" }, { "仲間の靴", "Warriors' Boots" },
        { "雑魚の鎖", "Chain of Minions" }, { "ボスの鎖", "Chain of the Boss" }, { "雑魚の呪い", "Curse of Minions" },
        { "ボスの呪い", "Curse of the Boss" }, { "眠りの香", "Incense of Sleep" }, { "絆の指輪", "Ring of Bonds" },
        { "癒しの毒", "Poison of Healing" }, { "遠征の旗", "Banner of the March" }, { "時の砂", "Sand of Time" },
        { "銅の紋章", "Bronze Crest" }, { "銀の紋章", "Silver Crest" }, { "金の紋章", "Gold Crest" },
        { "銅の聖杯", "Bronze Grail" }, { "銀の聖杯", "Silver Grail" }, { "金の聖杯", "Gold Grail" },
        { "壺の地図", "Map of Pots" }, { "壺の鍵", "Key of Pots" }, { "召喚の書", "Book of Summoning" },
        { "ボスの財布", "Boss's Purse" }, { "打撃の財布", "Purse of Blows" }, { "雑魚の財布", "Minions' Purse" },
        { "一撃の証", "Proof of One Blow" }, { "世界線の金庫", "Vault of World Lines" }, { "分身の書", "Book of Doubles" }
    };

    /// <summary>
    /// Must run before Engine.LoadScene, because Program.Start calls this first. Scenes are stored
    /// as builder methods and resources as factories, so nothing is built until the engine asks for
    /// it.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Prologue", Prologue);
        Engine.AddScene("Game", Game);
        Engine.AddScene("Reset", Reset);
        // Hero(...) is called inside the lambda, so each built Yusha gets its own new Status.
        Engine.AddResource("Hero/Yusha", () => Unit("Yusha", "MyUnit", Hero("勇者", "Hero")));
        // Registers three paths, Hero/SuperYusha1 through Hero/SuperYusha3, all with the same
        // Japanese and English names.
        for (int i = 1; i <= 3; i++)
        {
            // The loop-scoped copy gives each lambda its own name. A lambda that captured i would
            // read it after the loop had ended, so all three would build "SuperYusha4".
            string name = "SuperYusha" + i;
            Engine.AddResource("Hero/" + name, () => Unit(name, "MyUnit", Hero("スーパー勇者", "Super Hero")));
        }
        // The sub unit resource starts with a default Status. FriendPanel builds the per-friend
        // units with filled Status values instead.
        Engine.AddResource("SubUnit/SubUnit", () => Unit("SubUnit", "SubUnit", new Status()));
        // The two effects differ only in the animation event and its delay: TreasureGet calls
        // SelfDestroy after 1 second, and CreateEffect calls SelfSetActiveFalse after 0.5 seconds.
        Engine.AddResource("Treasure/TreasureGet", () => Effect("TreasureGet", "SelfDestroy", 1f));
        Engine.AddResource("Effect/CreateEffect", () => Effect("CreateEffect", "SelfSetActiveFalse", 0.5f));
        Engine.AddResource("Effect/EnemyText", () => FloatingText("EnemyText"));
        Engine.AddResource("Effect/GoldText", () => FloatingText("GoldText"));
    }

    // ---- plain building blocks ----

    static GameObject Node(string name, Transform parent, float x = 0, float y = 0)
    {
        // New objects start as roots. Reparenting is a separate step so that the same helper can
        // build both roots and children.
        GameObject go = new GameObject(name);
        // Passing false keeps the local transform, so the position set next is measured from the
        // parent, or from the world when parent is null.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Returns its argument so it can wrap a constructor call inline. An object hidden this way is
    /// skipped by Show, and Tap ignores it until something activates it.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Unlocalized label for text that scripts fill at run time, such as gold, costs and levels.
    /// Its text starts empty by default.
    /// </summary>
    static Text Label(Transform parent, string name, string text = "")
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A fixed label: Japanese in the scene, English through LocalizeTextBox.
    static Text Label(Transform parent, string name, string japanese, string english)
    {
        // The visible text starts in Japanese, and the attached LocalizeTextBox holds the English
        // string for the engine to swap in.
        Text label = Label(parent, name, japanese);
        label.gameObject.AddComponent<LocalizeTextBox>().englishText = english;
        return label;
    }

    /// <summary>
    /// With a null click, the button has no listener here and a tap invokes an empty event. The
    /// caption, when given, is a child named "Text", so a path such as Canvas/StartButton/Text
    /// shows it.
    /// </summary>
    static GameObject Button(Transform parent, string name, UnityAction click, string japanese = null, string english = null)
    {
        GameObject go = Node(name, parent);
        Button button = go.AddComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        if (japanese != null)
        {
            Label(go.transform, "Text", japanese, english);
        }
        return go;
    }

    /// <summary>
    /// The label is built first and the Toggle added last, so the helper returns the component.
    /// SettingPanel attaches the value-changed listeners.
    /// </summary>
    static Toggle Toggle(Transform parent, string name, string japanese, string english)
    {
        GameObject go = Node(name, parent);
        Label(go.transform, "Label", japanese, english);
        return go.AddComponent<Toggle>();
    }

    /// <summary>
    /// The events are read as pairs of method name and time. An odd count throws at events[i + 1],
    /// and the casts need a string and a boxed float, so times must be written as float literals
    /// such as 1f, because a boxed int fails the cast. Example: ("CallStageInit", 1f, "SelfClose",
    /// 1.5f) adds two events to state Default.
    /// </summary>
    static Animator Animate(GameObject go, string state, params object[] events)
    {
        Animator animator = go.AddComponent<Animator>();
        for (int i = 0; i < events.Length; i += 2)
        {
            animator.AddEvent(state, (string)events[i], (float)events[i + 1]);
        }
        return animator;
    }

    /// <summary>
    /// Solid by default. Pass trigger true for objects that should only detect overlaps, like
    /// bullets and the clear flag.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Children are named Star1 through Star{count}, counting from 1, each with an empty Image.
    /// </summary>
    static GameObject Stars(Transform parent, string name, int count)
    {
        GameObject stars = Node(name, parent);
        for (int i = 1; i <= count; i++)
        {
            Node("Star" + i, stars.transform).AddComponent<Image>();
        }
        return stars;
    }

    static GameObject Scroll(Transform parent, string name)
    {
        GameObject go = Node(name, parent);
        // The viewport is 640 by 400. With 120-tall cells, 10 spacing and top padding 10, rows
        // start at 10, 140 and 270, and the third ends at 390, so three rows fit fully.
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(640, 400);
        GridLayoutGroup grid = go.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(620, 120);
        grid.spacing = new Vector2(0, 10);
        grid.padding.top = 10;
        // ScrollContent sits on the same object as the grid it scrolls.
        go.AddComponent<ScrollContent>();
        return go;
    }

    static void SetPrivate(object target, string field, object value)
    {
        // Looks only at instance fields declared on the runtime type itself, because base-class
        // private fields are not returned. If the name does not match, GetField yields null and
        // SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Sound()
    {
        // Every scene builds its own SoundManager, with BGM and SE on two sources of one object.
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
        sound.seSource = sound.gameObject.AddComponent<AudioSource>();
        // The order of each list is its index order, so a clip keeps its position only if its slot
        // in these arrays stays the same.
        sound.bgmList = Clips("BGM game", "BGM lost world");
        sound.seList = Clips("SE button", "SE summon", "SE level up", "SE item", "SE text");
    }

    static AudioClip[] Clips(params string[] names)
    {
        // Each clip has only a name and no audio data.
        return Array.ConvertAll(names, n => new AudioClip { name = n });
    }

    // ---- Resources and prefabs ----

    static Status Hero(string unitName, string englishName)
    {
        // Only the display names are set; every other Status field keeps its default.
        return new Status { unitName = unitName, englishName = englishName };
    }

    static GameObject Unit(string name, string tag, Status status)
    {
        GameObject go = new GameObject(name);
        // The tag sorts the unit: "MyUnit" for heroes and "SubUnit" for friends.
        go.tag = tag;
        Character character = go.AddComponent<Character>();
        character.status = status;
        // A single sprite, named after the unit, stands in the image list.
        character.imageList = new[] { new Sprite { name = name } };
        Node("Image", go.transform).AddComponent<SpriteRenderer>();
        // The body is a 0.5-by-1 collider on the root, not on the Image child.
        Box(go, 0.5f, 1);
        return go;
    }

    static GameObject Effect(string name, string method, float delay)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<AnimSelfClose>();
        // The animation state "Default" fires the given method once at the given delay.
        Animate(go, "Default", method, delay);
        Node("Image", go.transform).AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// The floating text carries a RectTransform, a Text and the GoldTextObject that drives it.
    /// Both EnemyText and GoldText use this same build.
    /// </summary>
    static GameObject FloatingText(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.AddComponent<Text>();
        go.AddComponent<GoldTextObject>();
        return go;
    }

    static GameObject Boss()
    {
        GameObject boss = new GameObject("Boss");
        boss.tag = "MainEnemy";
        // The boss is found by its "MainEnemy" tag and starts with only its display names in
        // Status.
        boss.AddComponent<Enemy>().status = new Status { unitName = "ボス", englishName = "Boss" };
        // When the Death state plays, SelfDestroy fires 1 second later.
        Animate(boss, "Death", "SelfDestroy", 1f);
        Box(boss, 2, 2);
        // A Rigidbody2D together with the 2-by-2 solid box lets the boss fall onto the floor
        // collider.
        boss.AddComponent<Rigidbody2D>();
        // The treasure rides 1.5 units above the boss. SubTreasreEnemy gets a reference to it on
        // the next lines.
        GameObject treasure = Node("Treasure", boss.transform, 0, 1.5f);
        TreasureObject treasureObject = treasure.AddComponent<TreasureObject>();
        Node("TreasureImage", treasure.transform).AddComponent<SpriteRenderer>();
        boss.AddComponent<SubTreasreEnemy>().treasure = treasureObject;
        return boss;
    }

    static GameObject BulletPrefab()
    {
        GameObject bullet = new GameObject("Bullet");
        bullet.AddComponent<Bullet>();
        // The bullet uses a small trigger box, so it detects hits without pushing bodies.
        Box(bullet, 0.2f, 0.2f, true);
        return bullet;
    }

    // ---- Prologue ----

    static void Prologue()
    {
        Sound();
        // The master is created first so the buttons below can bind to its methods.
        PrologeMaster master = new GameObject("PrologeMaster").AddComponent<PrologeMaster>();
        // "Canvas" is a plain root object; the UI parts only need a shared parent for their paths.
        Transform canvas = new GameObject("Canvas").transform;
        // An uncaptioned full-screen button: tapping "Canvas/Screen" calls ChangeTextSpeed.
        Button(canvas, "Screen", master.ChangeTextSpeed);
        // The story label starts empty; the master writes into it through textObject.
        master.textObject = Label(canvas, "Text").gameObject;
        master.button = Button(canvas, "StartButton", master.ChangeScene, "はじめる", "Start");
    }

    // ---- Reset ----

    static void Reset()
    {
        Sound();
        // The scene builds AdmobManager as a root with nothing linked to it here.
        new GameObject("AdmobManager").AddComponent<AdmobManager>();
        ResetMaster master = new GameObject("ResetMaster").AddComponent<ResetMaster>();
        Transform canvas = new GameObject("Canvas").transform;
        master.amountText = Label(canvas, "Amount");
        master.contentText = Label(canvas, "Content");
        Button(canvas, "GameButton", master.PressGameButton, "次の世界へ", "To the next world");
        // The review dialog starts hidden, so its buttons take no tap until the master activates
        // it.
        GameObject dialog = Hidden(Node("ReViewDialog", canvas));
        ReViewDialog review = dialog.AddComponent<ReViewDialog>();
        Label(dialog.transform, "Message", "レビューで応援してください", "Please support us with a review");
        Button(dialog.transform, "ReviewButton", review.PressReViewButton, "レビューする", "Review");
        Button(dialog.transform, "CloseButton", review.SelfClose, "閉じる", "Close");
        master.reViewDialog = dialog;
    }

    // ---- Game ----

    static void Game()
    {
        Sound();
        Header header = new GameObject("Header").AddComponent<Header>();
        // Gold and orb counts are unlocalized labels written by Header.
        header.goldText = Label(header.transform, "Gold");
        header.ticketText = Label(header.transform, "Orb");
        // The bar is nested as Header/HpBarBG/HpBar.
        header.mainEnemyHpBar = Node("HpBar", Node("HpBarBG", header.transform).transform);

        GameMaster master = new GameObject("GameMaster").AddComponent<GameMaster>();
        // The Boss method itself is the factory, so each boss is built fresh on demand.
        master.bossPrefab = Engine.Prefab(Boss);

        // The main world: the boss falls on the floor at the right, heroes come from the left.
        GameObject main = new GameObject("MainWorld");
        master.mainDisplay = main;
        GameObject floor = Node("Floor", main.transform);
        floor.tag = "Floor";
        // The 40-wide floor spans the whole main world under both spawn points.
        Box(floor, 40, 1);
        // The boss appears at (2, 5), above the floor at the right; heroes start at (-2, 1).
        master.bossCreatePoint = Node("BossPoint", main.transform, 2, 5).transform;
        Transform createPoint = Node("CreatePoint", main.transform, -2, 1).transform;
        master.effectCanvasObject = Node("EffectCanvas", main.transform).transform;
        // Effect builds a root, so it is moved under the main world afterward. With false, its
        // local position stays at the origin of MainWorld.
        master.goldGetEffect = Hidden(Effect("GoldGetEffect", "SelfSetActiveFalse", 1f));
        master.goldGetEffect.transform.SetParent(main.transform, false);
        GameObject crear = Hidden(Node("ClearEffect", main.transform));
        crear.AddComponent<CrearEffect>();
        // After the clear effect is activated, CallStageInit fires at 1 second and SelfClose at
        // 1.5 seconds.
        Animate(crear, "Default", "CallStageInit", 1f, "SelfClose", 1.5f);
        Label(crear.transform, "Text", "ステージクリア", "STAGE CLEAR");
        master.crearEffect = crear;
        GameObject monster = Hidden(Node("Monster", main.transform, -3, 1.5f));
        Monster monsterScript = monster.AddComponent<Monster>();
        // Muzzle sits 0.5 to the monster's right and marks where bullets spawn.
        monsterScript.childObject = Node("Muzzle", monster.transform, 0.5f, 0).transform;
        monsterScript.bullet = Engine.Prefab(BulletPrefab);
        Animate(monster, "Default", "AttackStart", 0.5f);
        // Four entries in this order, all starting hidden: gold-up effect, power-up effect,
        // monster, then the ad dialog.
        master.skillEffectList = new[] { Hidden(Node("GoldUpEffect", main.transform)), Hidden(Node("PowerUpEffect", main.transform)), monster, Skill4Dialog() };

        // SubWorld receives the main create point so the last wall below the sub world can send
        // units back to the main world.
        master.subStage = SubWorld(master, createPoint);

        // Dialogs
        master.newsDialog = NewsDialog();
        GameObject otherDialog = OtherDialog();
        GameObject resetDialog = ResetDialog();
        // The summon-limit notice is its own hidden root. HeroPanel receives it to show when no
        // more heroes may be summoned.
        GameObject limit = Hidden(new GameObject("YusyaLimit"));
        YusyaLimit yusyaLimit = limit.AddComponent<YusyaLimit>();
        Label(limit.transform, "Text", "これ以上勇者を召喚できません", "No more heroes can be summoned");
        Button(limit.transform, "CloseButton", yusyaLimit.SelfClose, "閉じる", "Close");
        GameObject setting = SettingPanel();
        // Only opens the panel; Setting.SelfClose closes it.
        Button(header.transform, "SettingButton", () => setting.SetActive(true), "設定", "Settings");

        // The footer and its four contents
        GameObject footer = new GameObject("Footer");
        FooterContents footerContents = footer.AddComponent<FooterContents>();
        GameObject heroContent = Scroll(footer.transform, "Hero");
        ContentUnit hero = HeroPanel(heroContent.transform, createPoint, limit);
        master.contentUnit = hero;
        GameObject friends = Scroll(footer.transform, "Friends");
        // The manager's unit parent is the Friends scroll itself.
        friends.AddComponent<SubUnitMaster>().subUnitParent = friends;
        // Japanese and English alternate, so friend i uses slots i*2 and i*2+1. For example, i = 1
        // reads slots 2 and 3, 魔法使い and Wizard.
        string[] friendNames = { "戦士", "Warrior", "魔法使い", "Wizard", "僧侶", "Priest" };
        // These arrays run parallel by index: friend 0 costs 100 with interval 5, and friend 2
        // costs 300000 with interval 20.
        int[] friendCosts = { 100, 5000, 300000 };
        float[] friendIntervals = { 5, 10, 20 };
        for (int i = 0; i < 3; i++)
        {
            FriendPanel(friends.transform, i, friendNames[i * 2], friendNames[i * 2 + 1], friendCosts[i], friendIntervals[i]);
        }
        GameObject power = Scroll(footer.transform, "Power");
        // SkillBar is a separate root: skill buttons live there, while their upgrade panels go
        // into Power.
        GameObject skillBar = new GameObject("SkillBar");
        for (int i = 0; i < 4; i++)
        {
            AbilityPanel(power.transform, i);
        }
        for (int i = 0; i < 4; i++)
        {
            SkillPanel(power.transform, skillBar.transform, i);
        }
        GameObject other = Node("Other", footer.transform);
        // The item master goes on the Other page, and item 4 receives the hero panel.
        Items(other, hero.gameObject);
        // Orb i consumes orbAmounts[i] orbs: 3, 5, 10, then 1.
        int[] orbAmounts = { 3, 5, 10, 1 };
        for (int i = 0; i < 4; i++)
        {
            OrbPanel(other.transform, i, orbAmounts[i], otherDialog);
        }
        Kakin(other.transform);
        GameObject retire = Node("Retire", other.transform);
        ContentReset contentReset = retire.AddComponent<ContentReset>();
        // The retire panel opens the hidden reset dialog rather than resetting directly.
        contentReset.confirmDialog = resetDialog;
        contentReset.costText = Label(retire.transform, "Cost");
        contentReset.button = Button(retire.transform, "Button", contentReset.PressResetButton, "世界線を移動する", "Move to a new world");
        GameObject review = Node("Review", other.transform);
        Button(review.transform, "Button", review.AddComponent<ReviewContent>().OpenReviewPage, "レビューする", "Review");
        // This order fixes the page indices used by OpenContent and each FooterButton: 0 Hero, 1
        // Friends, 2 Power, 3 Other.
        footerContents.contentList = new[] { heroContent, friends, power, other };
        string[] footerNames = { "勇者", "Hero", "仲間", "Friends", "強化", "Power", "宝物", "Treasures" };
        for (int i = 0; i < 4; i++)
        {
            // A copy per iteration, so each button's lambda opens its own page rather than the
            // final value of i.
            int index = i;
            // Button names come from the page names: HeroButton, FriendsButton, PowerButton,
            // OtherButton.
            GameObject button = Button(footer.transform, footerContents.contentList[i].name + "Button", () => footerContents.OpenContent(index), footerNames[i * 2], footerNames[i * 2 + 1]);
            FooterButton footerButton = button.AddComponent<FooterButton>();
            footerButton.indexNum = i;
            footerButton.newImage = Label(button.transform, "New", "NEW").gameObject;
        }
        Button(footer.transform, "CloseButton", footerContents.CloseFooterContents, "閉じる", "Close");
    }

    // The sub world lies below the main world. Units come from the create point (drawn small, so
    // that the ten rows of a main stage lie within the tall colliders), meet the three sub enemies,
    // then the clear flag, and the right wall sends them back.
    static SubStage SubWorld(GameMaster master, Transform mainCreatePoint)
    {
        GameObject sub = new GameObject("SubWorld");
        // Twenty units below the main world, so the two worlds never overlap.
        sub.transform.localPosition = new Vector3(0, -20, 0);
        SubStage stage = sub.AddComponent<SubStage>();
        // SubStage listens to its own create button.
        Button(sub.transform, "MainUnitCreateButton", null, "勇者を送る", "Send heroes");
        Label(sub.transform, "Text");
        GameObject createPoint = Node("CreatePoint", sub.transform, -4, 0);
        createPoint.transform.localScale = new Vector3(0.001f, 0.001f, 1);
        // The master spawns sub-world units here.
        master.subCreatePointObject = createPoint.transform;
        GameObject effects = Node("SubEffectCanvas", sub.transform);
        master.subEffectCanvasObject = effects.transform;
        sub.AddComponent<SubBoxContent>().subEffectObject = effects;
        GameObject treasure = Node("Treasure", sub.transform, 1.5f, 1);
        TreasureObject treasureObject = treasure.AddComponent<TreasureObject>();
        // Set to 1, which separates this treasure from the boss's treasure at its default index.
        treasureObject.objectIndex = 1;
        Node("TreasureImage", treasure.transform).AddComponent<SpriteRenderer>();
        stage.treasureObject = treasure;
        stage.subEnemyList = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // The three enemies stand at x = -1.5, 0 and 1.5, with y = -1.
            GameObject enemy = Node("Enemy" + i, sub.transform, -1.5f + i * 1.5f, -1);
            enemy.tag = "SubEnemy";
            enemy.AddComponent<Image>();
            enemy.AddComponent<SubEnemy>().status = new Status();
            // Each enemy has a solid 0.6-by-3 box that blocks units walking through the row.
            Box(enemy, 0.6f, 3);
            Node("SubBar", Node("HpBarBG", enemy.transform).transform);
            stage.subEnemyList[i] = enemy.transform;
        }
        // Only the third enemy, at x = 1.5, carries the link to the treasure.
        stage.subEnemyList[2].gameObject.AddComponent<SubTreasreEnemy>().treasure = treasureObject;
        // Past the enemies, the flag at x = 3 is a trigger, so units pass through it while it
        // detects them.
        GameObject flag = Node("ClearFlag", sub.transform, 3, -1);
        flag.AddComponent<SubClearFlag>();
        Box(flag, 0.5f, 3, true);
        // The solid wall at x = 4.5 ends the walk and returns units to createPoint.
        GameObject right = Node("Right", sub.transform, 4.5f, -1);
        right.AddComponent<SubRight>().createPoint = createPoint;
        Box(right, 0.5f, 3);
        // LastRight sits 10 units lower, at world y = -30, and sends whatever reaches it to the
        // main create point.
        Node("LastRight", sub.transform, 0, -10).AddComponent<SubLastRight>().goToMainPoint = mainCreatePoint.gameObject;
        return stage;
    }

    // The panel's texts and its three level-up buttons, shared by the hero and the friends.
    static void UnitTexts(ContentUnit panel)
    {
        // Fills every shared text and button field of the panel, so HeroPanel and FriendPanel add
        // only their own extras.
        Transform t = panel.transform;
        panel.unitImage = Node("Image", t);
        panel.unitImage.AddComponent<Image>();
        panel.unitNameText = Label(t, "Name");
        panel.unitLevelText = Label(t, "Level");
        panel.unitHpText = Label(t, "Hp");
        panel.unitAtkText = Label(t, "Atk");
        panel.unitSpeedText = Label(t, "Speed");
        panel.costText = Label(t, "Cost");
        panel.levelUpButton = Button(t, "LevelUpButton", panel.UnitLevelUp, "レベルアップ", "Level up");
        // The level-up button ends up with two labels: its caption named "Text" and "TextName"
        // showing x1.
        Label(panel.levelUpButton.transform, "TextName", "x1");
        // The x10 and x100 buttons get no caption from the helper, so their single label added
        // next is the child named "Text".
        panel.levelUpButtonLeft = Button(t, "LeftButton", panel.UnitSuperLevelUpLeft);
        Label(panel.levelUpButtonLeft.transform, "Text", "x10");
        panel.levelUpButtonRight = Button(t, "RightButton", panel.UnitSuperLevelUpRight);
        Label(panel.levelUpButtonRight.transform, "Text", "x100");
        Button(t, "PlusButton", panel.PressShowPlusText, "プレビュー", "Preview");
        // Hidden takes and returns a GameObject, so the Text component is fetched back. Both
        // preview texts start hidden.
        panel.plusHpText = Hidden(Label(t, "PlusHp").gameObject).GetComponent<Text>();
        panel.plusAtkText = Hidden(Label(t, "PlusAtk").gameObject).GetComponent<Text>();
    }

    static ContentUnit HeroPanel(Transform parent, Transform createPoint, GameObject limit)
    {
        ContentUnit hero = Node("Yusha", parent).AddComponent<ContentUnit>();
        UnitTexts(hero);
        // The hero panel spawns heroes at the main create point and shows the limit notice when
        // needed.
        hero.mainCreatePoint = createPoint;
        hero.limitTextObject = limit;
        Button(hero.transform, "CreateButton", hero.PressCreateButton, "召喚", "Summon");
        Button(hero.transform, "ShareButton", hero.PressTwieetButton, "シェア", "Share");
        return hero;
    }

    static void FriendPanel(Transform parent, int index, string unitName, string englishName, int cost, float interval)
    {
        SubUnitContent friend = Node("Friend" + index, parent).AddComponent<SubUnitContent>();
        UnitTexts(friend);
        // The interval label sits inside a UnitSubBG child, not on the panel itself.
        Label(Node("UnitSubBG", friend.transform).transform, "IntervalText");
        friend.createBar = Node("CreateBar", friend.transform);
        friend.createBar.AddComponent<RectTransform>();
        friend.infoClosePanel = Label(friend.transform, "Closed", "未開放", "Locked").gameObject;
        friend.newImage = Label(friend.transform, "New", "NEW").gameObject;
        // The rest notice and button are built here; ChangeYasumi switches the friend's state.
        friend.YasumiPanel = Label(friend.transform, "Yasumi", "休み中", "Resting").gameObject;
        Button(friend.transform, "YasumiButton", friend.ChangeYasumi, "休む", "Rest");
        // The cost is stored as a string: 5000 becomes "5000". unitIndex records the friend's
        // position, 0 to 2.
        Status status = new Status { unitIndex = index, unitName = unitName, englishName = englishName, cost_string = cost + "", createInterval = interval };
        // status is built once outside the lambda, so each call of this factory passes the same
        // Status instance to the new unit.
        friend.subUnitObject = Engine.Prefab(() => Unit("SubUnit" + index, "SubUnit", status));
    }

    static void AbilityPanel(Transform parent, int index)
    {
        ContentAbility ability = Node("Ability" + index, parent).AddComponent<ContentAbility>();
        // Index 0 to 3 chooses which ability the panel upgrades.
        ability.index = index;
        ability.levelText = Label(ability.transform, "Level");
        ability.discText = Label(ability.transform, "Disc");
        ability.costText = Label(ability.transform, "Cost");
        ability.levelUpButton = Button(ability.transform, "LevelUpButton", ability.AbilityLevelUpButton, "強化", "Power up");
    }

    static void SkillPanel(Transform parent, Transform bar, int index)
    {
        // Both objects are named Skill{index}, but under different parents, so their paths differ:
        // SkillBar/Skill0 and Footer/Power/Skill0.
        GameObject button = Node("Skill" + index, bar);
        SkillButton skillButton = button.AddComponent<SkillButton>();
        button.AddComponent<Button>().onClick.AddListener(skillButton.PressSkillButton);
        skillButton.skillIndex = index;
        // "Lock" is an empty node that SkillButton toggles through noneGetImage.
        skillButton.noneGetImage = Node("Lock", button.transform);
        skillButton.newImage = Hidden(Label(button.transform, "New", "NEW").gameObject);
        skillButton.timeText = Label(button.transform, "Time");

        ContentSkill skill = Node("Skill" + index, parent).AddComponent<ContentSkill>();
        skill.index = index;
        skill.maxLevel = -1;
        // The panel keeps a reference to its button in the separate bar.
        skill.skillButton = button;
        skill.levelText = Label(skill.transform, "Level");
        skill.discText = Label(skill.transform, "Disc");
        skill.costText = Label(skill.transform, "Cost");
        skill.levelUpButton = Button(skill.transform, "LevelUpButton", skill.SkillLevelUpButton, "習得", "Learn");
    }

    static GameObject Skill4Dialog()
    {
        GameObject dialog = Hidden(new GameObject("Skill4Dialog"));
        Skill4Dialog script = dialog.AddComponent<Skill4Dialog>();
        // This dialog fills the fourth slot of skillEffectList and starts hidden.
        Label(dialog.transform, "Text", "広告を見て休憩し、オーブを獲得しますか？", "Take a break with an ad and win orbs?");
        Button(dialog.transform, "AdButton", script.KoukokuStart, "広告を見る", "Watch an ad");
        Button(dialog.transform, "CloseButton", script.SelfClose, "閉じる", "Close");
        return dialog;
    }

    static void Items(GameObject other, GameObject heroPanel)
    {
        ItemMaster itemMaster = other.AddComponent<ItemMaster>();
        Label(other.transform, "Title", "宝物", "Treasures");
        GameObject list = Scroll(other.transform, "Items");
        itemMaster.itemGetButtonObject = Button(other.transform, "OpenButton", itemMaster.CallGetItem, "宝箱を開ける", "Open a treasure");
        // Four treasure sprites, named Treasure1 to Treasure4.
        itemMaster.treasureImageList = new[] { new Sprite { name = "Treasure1" }, new Sprite { name = "Treasure2" }, new Sprite { name = "Treasure3" }, new Sprite { name = "Treasure4" } };
        itemMaster.ticketImage = new Sprite { name = "Orb" };
        // Thirty slots, matching the loop and the thirty rows of itemNames.
        itemMaster.itemContentsList = new GameObject[30];
        for (int i = 0; i < 30; i++)
        {
            GameObject panel = Node("Item" + i, list.transform);
            ItemContent item = panel.AddComponent<ItemContent>();
            // The names go into private fields by reflection, so these field names must exist on
            // ItemContent.
            SetPrivate(item, "itemName", itemNames[i, 0]);
            SetPrivate(item, "englishName", itemNames[i, 1]);
            item.itemImage = new Sprite { name = "Item" + i };
            item.levelText = Label(panel.transform, "Level");
            item.itemNameText = Label(panel.transform, "Name");
            item.itemDisc = Label(panel.transform, "Disc");
            // Integer division groups rarity by tens: items 0 to 9 get 2, 10 to 19 get 3, and 20
            // to 29 get 4.
            item.itemRareRate = i / 10 + 2;
            item.rareImageBG = Stars(panel.transform, "Stars", 4);
            Node("ItemImage", Node("ItemMainBG", panel.transform).transform).AddComponent<Image>();
            // Each slot adds its own type by assembly-qualified name, ItemObject0 to ItemObject29
            // in assembly Game, so each index needs a matching type.
            panel.AddComponent(Type.GetType("ItemObject" + i + ", Game"));
            itemMaster.itemContentsList[i] = panel;
        }
        // Only item 4 is given the hero panel.
        itemMaster.itemContentsList[4].GetComponent<ItemObject4>().HeroContent = heroPanel;
    }

    static void OrbPanel(Transform parent, int index, int amount, GameObject dialog)
    {
        // Descriptions come in pairs by orb index. Index 0 has an empty pair and instead gets a
        // plain label for code to fill. Index 1 reads slots 2 and 3.
        string[] texts = { "", "", "全スキルの発動準備", "All skills ready", "ガチャで宝物を得る", "A gacha for a treasure", "何も起こらない", "Nothing happens" };
        OtherContent orb = Node("Orb" + index, parent).AddComponent<OtherContent>();
        orb.index = index;
        orb.amount = amount;
        orb.otherDialog = dialog;
        orb.discText = index == 0 ? Label(orb.transform, "Disc") : Label(orb.transform, "Disc", texts[index * 2], texts[index * 2 + 1]);
        orb.image = Node("Image", orb.transform);
        orb.image.AddComponent<Image>().sprite = new Sprite { name = "Orb" + index };
        orb.amountText = Label(orb.transform, "Amount");
        orb.button = Button(orb.transform, "Button", orb.UseTicket, "使う", "Use");
        // Only orb 2, the gacha, gets the hidden animation object and a Gacya component.
        if (index == 2)
        {
            GameObject anim = Hidden(new GameObject("GacyaAnim"));
            GameObject treasure = Node("Treasure", Node("Box", anim.transform).transform);
            treasure.AddComponent<GacyaTreasure>();
            // Once the animation shows, SelectItem fires at 1 second and SelfClose at 2 seconds.
            Animate(treasure, "Default", "SelectItem", 1f, "SelfClose", 2f);
            orb.gameObject.AddComponent<Gacya>().gacyaAnimObject = anim;
        }
    }

    static void Kakin(Transform parent)
    {
        GameObject panel = Node("Kakin", parent);
        panel.AddComponent<KakinContent>();
        KakinManager kakin = panel.AddComponent<KakinManager>();
        // The button indices follow this array: Buy0 passes 0 for orb10, and Buy1 passes 1 for
        // orb50.
        kakin.kakinItemList = new[] { new KakinItem { productName = "orb10", amount = 10 }, new KakinItem { productName = "orb50", amount = 50 } };
        Button(panel.transform, "Buy0", () => kakin.PressKakin(0), "オーブ 10個", "10 orbs");
        Button(panel.transform, "Buy1", () => kakin.PressKakin(1), "オーブ 50個", "50 orbs");
    }

    static GameObject NewsDialog()
    {
        GameObject dialog = Hidden(new GameObject("NewsDialog"));
        NewsDialog news = dialog.AddComponent<NewsDialog>();
        // A bare Animator with no events.
        dialog.AddComponent<Animator>();
        news.titleText = Label(dialog.transform, "Title");
        news.discText = Label(dialog.transform, "Disc");
        news.itemImage = Node("Image", dialog.transform);
        news.itemImage.AddComponent<Image>();
        // Four stars, as on the item panels.
        news.rareImageBG = Stars(dialog.transform, "Stars", 4);
        Button(dialog.transform, "CloseButton", news.SelfClose, "閉じる", "Close");
        return dialog;
    }

    static GameObject OtherDialog()
    {
        GameObject dialog = Hidden(new GameObject("OtherDialog"));
        OtherDialog other = dialog.AddComponent<OtherDialog>();
        other.titleText = Label(dialog.transform, "Title");
        other.discText = Label(dialog.transform, "Disc");
        // Unlike NewsDialog, the image field here holds the Image component, not its object.
        other.image = Node("Image", dialog.transform).AddComponent<Image>();
        Button(dialog.transform, "CloseButton", other.SelfClose, "閉じる", "Close");
        return dialog;
    }

    static GameObject ResetDialog()
    {
        GameObject dialog = Hidden(new GameObject("ResetDialog"));
        ResetDialog reset = dialog.AddComponent<ResetDialog>();
        // The confirm dialog's ResetButton runs ResetGame; CloseButton only closes the dialog.
        Label(dialog.transform, "Text", "この世界を捨てて、別の世界線へ移動しますか？", "Leave this world for another world line?");
        Button(dialog.transform, "ResetButton", reset.ResetGame, "移動する", "Move");
        Button(dialog.transform, "CloseButton", reset.SelfClose, "やめる", "Cancel");
        return dialog;
    }

    static GameObject SettingPanel()
    {
        GameObject panel = Hidden(new GameObject("Setting"));
        Setting setting = panel.AddComponent<Setting>();
        setting.bgmToggle = Toggle(panel.transform, "BGM", "BGM", "BGM");
        setting.seToggle = Toggle(panel.transform, "SE", "効果音", "Sound effects");
        setting.effectToggle = Toggle(panel.transform, "Effect", "エフェクト", "Effects");
        // Each listener ignores the new value passed in and only calls its handler.
        setting.bgmToggle.onValueChanged.AddListener(on => setting.ChangeBGM());
        setting.seToggle.onValueChanged.AddListener(on => setting.ChangeSE());
        setting.effectToggle.onValueChanged.AddListener(on => setting.ChangeEffect());
        Button(panel.transform, "CloseButton", setting.SelfClose, "閉じる", "Close");
        return panel;
    }
}
