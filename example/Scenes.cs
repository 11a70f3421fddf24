// The host's part: builds each scene in code, by name, as the engine would load it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WorldToScreen;

public static class Scenes
{
    /// <summary>
    /// Labels of the four lesson buttons, used as they stand.
    /// </summary>
    static readonly string[] lessons = { "Penjumlahan", "Pengurangan", "Perkalian", "Pembagian" };

    /// <summary>Registers every scene's builder; Main_menu is build index 0.</summary>
    public static void Register()
    {
        // The order of the Add calls is the build index, so Main_menu must stay first, because
        // Lesson's Home button loads index 0.
        Add("Main_menu", MainMenu);
        Add("levelmanager Beginer", () => LevelMenu(""));
        Add("levelmanager Moderate", () => LevelMenu("mod"));
        Add("levelmanager Advance", () => LevelMenu("Adv"));
        // Three tiers of ten give thirty level scenes: Level1 to Level10, Level1mod to Level10mod,
        // and Level1Adv to Level10Adv.
        foreach (string tier in new[] { "", "mod", "Adv" })
            for (int i = 1; i <= 10; i++)
            {
                // menu names the Buttonsetting method that the Menu buttons call: "" gives
                // ButtonMenu, "mod" gives ButtonMenuMod and "Adv" gives ButtonMenuAdv.
                string name = "Level" + i + tier, menu = tier == "" ? "ButtonMenu" : "ButtonMenu" + tier.Substring(0, 1).ToUpper() + tier.Substring(1);
                // Each level leads to the next one in its tier, and the tenth leads back to its
                // tier's level menu: Level3mod goes to Level4mod, and Level10mod goes to
                // levelmanager Moderate.
                string next = i < 10 ? "Level" + (i + 1) + tier : "levelmanager " + (tier == "" ? "Beginer" : tier == "mod" ? "Moderate" : "Advance");
                string handler = "SentuhanTextlevel" + i + tier;
                // This is the level unlocked by finishing this one, capped at 10: Level4 releases
                // 5 and Level10 releases 10.
                int released = Math.Min(i + 1, 10);
                // The strings are declared inside the loop body, so each builder keeps its own
                // values; capturing i itself would make every builder see 11.
                Add(name, () => Level(name, handler, menu, next, released));
            }
        // Two more scenes on the level layout, each with its own controller and handler type; both
        // return to the beginner menu and release level 1.
        Add("SpwanObject", () => Level("SpwanObject", "SentuhanText", "ButtonMenu", "levelmanager Beginer", 1));
        Add("KomboSoal", () => Level("KomboSoal", "sentuhan", "ButtonMenu", "levelmanager Beginer", 1));
        Add("lineControl", () => Lesson("lineControl", "linescript"));
        // n and script are declared on each pass for the same reason; this adds lineControl1 to
        // lineControl3.
        for (int i = 1; i <= 3; i++) { string n = "lineControl" + i, script = "linescript" + i; Add(n, () => Lesson(n, script)); }
        Add("MultiplayerModeMenu", () =>
        {
            Scenemanager sm = SceneManagerObject();
            Button("Bluetooth", null, () => sm.loadscene("Multiplayer"));
            Button("Back", null, () => sm.loadscene("Main_menu"));
        });
        Add("Multiplayer", Multiplayer);
        // This runs once, at registration; the prefabs are kept outside the scene's objects, so
        // every later scene load keeps them.
        Resources();
    }

    /// <summary>
    /// The game's Resources: "bangke", and "0"…"18", the match's answers. The art is missing: each is
    /// blank but for its name and what the scripts need on it.
    /// </summary>
    static void Resources()
    {
        Engine.resources["bangke"] = Engine.Prefab("bangke", typeof(RectTransform));
        // One explosion prefab is shared by all nineteen answers, 0 to 18.
        GameObject explosion = Engine.Prefab("explosion");
        for (int n = 0; n <= 18; n++)
        {
            GameObject answer = Engine.Prefab(n.ToString(), typeof(Collider), typeof(SentuhanTextBluto), typeof(penggerak_enemyblutot));
            // Each answer is tagged with its own number, the same text as its resource key.
            answer.tag = n.ToString();
            // The engine's overlap test compares half sizes, so with a player bullet 10 wide, a
            // hit along x needs the centres within (40 + 10) / 2 = 25 units.
            answer.GetComponent<Collider>().size = new Vector3(40, 10, 10);
            answer.GetComponent<SentuhanTextBluto>().explosion = explosion;
            answer.GetComponent<penggerak_enemyblutot>().kecepatan = 10;
            Engine.resources[n.ToString()] = answer;
        }
    }

    /// <summary>
    /// Add appends to the list; LoadScene takes the first builder with a given name, so a builder
    /// added later under a repeated name is never built.
    /// </summary>
    static void Add(string name, Action build) => Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, build));

    /// <summary>
    /// Only types in the assembly that holds Level1 are found. An unknown name gives null, and
    /// AddComponent then throws.
    /// </summary>
    static Type Script(string name) => typeof(Level1).Assembly.GetType(name);

    /// <summary>Sets a public field of that name when the script has one, as the scene designer would.</summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field)?.SetValue(target, value);

    /// <summary>
    /// The parent is set before the place, so x, y and z are world coordinates whatever the parent;
    /// under a prefab, the new object becomes part of that prefab.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, params Type[] types)
    {
        // The constructor adds the listed components and awakens their scripts at once, before the
        // parent and place are set below.
        GameObject g = new GameObject(name, types);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static Text Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        Text t = Obj(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Button(string name, Transform parent, Action click)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        b.onClick.AddListener(click);
        return b;
    }

    static Scenemanager SceneManagerObject()
    {
        GameObject g = Obj("Scenemanager");
        g.AddComponent<AudioSource>();
        // The AudioSource is added first, so it is already on the object when Scenemanager's Awake
        // runs, which AddComponent triggers at once.
        return g.AddComponent<Scenemanager>();
    }

    static Transform Canvas(string name = "Canvas") => Obj(name, null, 0, 0, 0, typeof(Canvas)).transform;

    static void MainCamera(float x = 0, float y = 0, float z = -10)
    {
        GameObject camera = Obj("Main Camera", null, x, y, z, typeof(Camera));
        camera.tag = "MainCamera";
    }

    static void MainMenu()
    {
        Scenemanager sm = SceneManagerObject();
        Button("Beginner", null, () => sm.loadscene("levelmanager Beginer"));
        Button("Moderate", null, () => sm.loadscene("levelmanager Moderate"));
        Button("Advance", null, () => sm.loadscene("levelmanager Advance"));
        Button("Multiplayer", null, () => sm.loadscene("MultiplayerModeMenu"));
        for (int i = 0; i < lessons.Length; i++)
        {
            // Index 0 opens lineControl, and index k opens lineControl k (lineControl1 to
            // lineControl3).
            string scene = i == 0 ? "lineControl" : "lineControl" + i;
            // scene is declared on each pass, so each button loads its own lesson.
            Button(lessons[i], null, () => sm.loadscene(scene));
        }
        Button("Quit", null, sm.quit);
    }

    static void LevelMenu(string tier)
    {
        GameObject settings = Obj("Buttonsetting");
        settings.AddComponent<AudioSource>();
        settings.AddComponent<Buttonsetting>();
        Scenemanager sm = SceneManagerObject();
        Transform canvas = Canvas();
        for (int i = 1; i <= 10; i++)
        {
            // Each level button is named by its number and placed at x equal to it, and its lock
            // image and label sit at the same x.
            GameObject button = Obj(i.ToString(), canvas, i);
            button.AddComponent<Button>();
            LevelManage manage = button.AddComponent<LevelManage>();
            manage.level = i;
            manage.gembok = Obj("gembok", button.transform, i).AddComponent<RawImage>();
            manage.lv = Label("lv", button.transform, i.ToString(), i);
            string level = "Level" + i + tier;
            // level is captured on each pass; with tier Adv, button 4 selects Level4Adv.
            button.GetComponent<Button>().onClick.AddListener(() => manage.LevelSelect(level));
        }
        Button("Back", canvas, () => sm.loadscene("Main_menu"));
    }

    /// <summary>
    /// A level: the controller tagged GameController with the fields the level scripts share, falling
    /// targets carrying the hit handler, the player, the Boundary, the end panel, the Buttonsetting and
    /// the pause menu, whose Menu goes back to the level menu.
    /// </summary>
    static void Level(string controllerName, string handlerName, string menu, string next, int released)
    {
        MainCamera();
        Transform canvas = Canvas();
        // Prefabs made here are rebuilt on each load of the scene and are not among the scene's
        // objects.
        GameObject explosion = Engine.Prefab("explosion");
        GameObject label = Engine.Prefab("label", typeof(Text), typeof(Rigidbody));
        // With drag 13, the engine's damped fall settles where v = (v - 9.81 dt) / (1 + 13 dt),
        // that is about 0.75 units a second downward, so labels and enemies drift down slowly.
        label.GetComponent<Rigidbody>().drag = 13;
        GameObject[] enemies = new GameObject[2];
        for (int k = 0; k < enemies.Length; k++)
        {
            enemies[k] = Engine.Prefab("enemy" + (k + 1), typeof(Rigidbody), typeof(Collider), typeof(AudioSource));
            enemies[k].GetComponent<Rigidbody>().drag = 13;
            // The handler type comes from the name Register passed in; Set fills explosion and
            // scoreValue only where that handler declares them.
            Component handler = enemies[k].AddComponent(Script(handlerName));
            Set(handler, "explosion", explosion);
            Set(handler, "scoreValue", 10);
        }
        // Five spawn points along y 7, at x -4, -2, 0, 2 and 4.
        Transform[] spawns = Enumerable.Range(0, 5).Select(k => Obj("spawn" + (k + 1), null, -4 + 2 * k, 7).transform).ToArray();

        GameObject bullet = Engine.Prefab("peluru", typeof(penggerak_Peluru), typeof(Collider));
        bullet.GetComponent<penggerak_Peluru>().kecepatan = 10;
        bullet.GetComponent<Collider>().size = new Vector3(0.2f, 0.4f, 1);
        // The player stands at y -7, with its two guns half a unit above it and 0.3 to either
        // side.
        GameObject player = Obj("Player", null, 0, -7, 0, typeof(AudioSource));
        playerMovement movement = player.AddComponent<playerMovement>();
        movement.peluru = bullet;
        movement.posisi1 = Obj("gun1", player.transform, -0.3f, -6.5f).transform;
        movement.posisi2 = Obj("gun2", player.transform, 0.3f, -6.5f).transform;
        movement.firerate = 0.5f;

        // The Boundary box is 14 by 18 and centred on the origin, so it covers x -7 to 7 and y -9
        // to 9, which puts the spawn points and the player inside it.
        GameObject boundary = Obj("Boundary", null, 0, 0, 0, typeof(Boundari), typeof(Collider));
        boundary.tag = "Boundary";
        boundary.GetComponent<Collider>().size = new Vector3(14, 18, 10);

        GameObject settings = Obj("Buttonsetting", null, 0, 0, 0, typeof(AudioSource));
        Buttonsetting buttonsetting = settings.AddComponent<Buttonsetting>();
        buttonsetting.nextLevel = next;
        buttonsetting.releasedLevel = released;

        GameObject panel = Obj("panelNextLevel", canvas);
        RawImage gameover = Obj("gameover", panel.transform).AddComponent<RawImage>();
        RawImage berhasil = Obj("berhasil", panel.transform).AddComponent<RawImage>();
        // Binds the tier's menu method of this Buttonsetting by name; a name with no matching
        // method makes CreateDelegate throw while the scene is built.
        Action toMenu = (Action)Delegate.CreateDelegate(typeof(Action), buttonsetting, menu);
        Button butover = Button("Menu", panel.transform, toMenu);
        Button butasil = Button("Next", panel.transform, buttonsetting.ButtonNextLevel);
        Text scoremuncul = Label("scoremuncul", panel.transform);
        // The panel is hidden after its children are built. The engine lists no children of an
        // inactive object, so while the panel is hidden, click Menu reaches the pause menu's Menu,
        // and Next is not found at all.
        panel.SetActive(false);

        GameObject pauseMenu = Obj("PauseMenu", canvas, 0, 0, 0, typeof(Canvas));
        pause pauser = Obj("pause").AddComponent<pause>();
        pauser.canvas = pauseMenu.transform;
        Button("Pause", canvas, pauser.menupause);
        Button("Menu", pauseMenu.transform, toMenu);

        GameObject controller = Obj("GameController");
        controller.tag = "GameController";
        // The controller is added last. AddComponent awakens it before the Set calls below, but
        // Start waits for the next frame, by which time every field is filled.
        Component c = controller.AddComponent(Script(controllerName));
        Set(c, "soal", Label("soal", canvas, "", 0, 8.5f));
        Set(c, "scoreText", Label("scoreText", canvas, "", -5, 8.5f));
        Set(c, "ft", label.GetComponent<Text>());
        Set(c, "paren", canvas);
        Set(c, "posisi", spawns);
        Set(c, "objek", enemies);
        Set(c, "panelNextLevel", panel.transform);
        Set(c, "gameover", gameover);
        Set(c, "berhasil", berhasil);
        Set(c, "butover", butover);
        Set(c, "butasil", butasil);
        Set(c, "scoremuncul", scoremuncul);
        // Where these fields exist, their types must match the boxed values (float for delay and
        // delayspawn, int for jumlah), or SetValue throws.
        Set(c, "offset", new Vector3(-0.2f, 0.8f, 0));
        Set(c, "delay", 10f);
        Set(c, "delayspawn", 1f);
        Set(c, "jumlah", 5);
    }

    /// <summary>
    /// A number-line lesson: marks named "1"…"20" and "212"…"216" for the lines' ends, counter places,
    /// the line prefab with its script, and the controller tagged linecontroller.
    /// </summary>
    static void Lesson(string controllerName, string lineScript)
    {
        // The camera sits at x 10, midway along the marks 1 to 20.
        MainCamera(10, 0);
        Transform canvas = Canvas();
        // Marks "1" to "20" stand at x 1 to 20 on y 0.
        for (int n = 1; n <= 20; n++) Obj(n.ToString(), null, n);
        float[][] marks = { new[] { 0f, 1.5f }, new[] { 0f, -1.5f }, new[] { 10f, -1.5f }, new[] { 20f, -1.5f }, new[] { 0f, -3f } };
        // Marks "212" to "216" take the places above in order: (0, 1.5), (0, -1.5), (10, -1.5),
        // (20, -1.5) and (0, -3).
        for (int k = 0; k < marks.Length; k++) Obj((212 + k).ToString(), null, marks[k][0], marks[k][1]);
        // pos holds pos1 to pos20, so pos[k] sits at x k + 1, half a unit up.
        RectTransform[] pos = Enumerable.Range(1, 20).Select(n => (RectTransform)Obj("pos" + n, canvas, n, 0.5f, 0, typeof(RectTransform)).transform).ToArray();
        GameObject line = Engine.Prefab("line", typeof(LineRenderer), Script(lineScript));
        Scenemanager sm = SceneManagerObject();
        Button("Home", canvas, () => sm.LoadScene(0));

        GameObject controller = Obj("LineController");
        controller.tag = "linecontroller";
        // The controller is added last for the same reason as a level's controller: its fields are
        // set before its Start in the next frame.
        Component c = controller.AddComponent(Script(controllerName));
        Set(c, "paren", canvas);
        Set(c, "pos", pos);
        Set(c, "linerender", line);
        Set(c, "muncul", Label("muncul", canvas, "", 0, 3));
        Set(c, "teks1", Label("teks1", canvas, "", 10, 5));
        Set(c, "teks2", Label("teks2", canvas, "", 10, 4));
    }

    /// <summary>
    /// The two-player match, laid out on the ground: players at z 0 shoot along +z at the answers
    /// (Resources "0"…"18") that come towards them.
    /// </summary>
    static void Multiplayer()
    {
        // The camera stands 100 up and 50 behind the players, who are at z 0.
        MainCamera(0, 100, -50);
        GameObject enemy = Engine.Prefab("enemy", typeof(penggerak_enemyblutot));
        enemy.GetComponent<penggerak_enemyblutot>().kecepatan = 10;

        GameObject gc = Obj("GameController", null, 0, 0, 0, typeof(NetworkView));
        gc.tag = "GameController";
        muli m = gc.AddComponent<muli>();
        Canvas bg = Obj("bg", null, 0, 0, 0, typeof(Canvas)).GetComponent<Canvas>();
        m.soal = Label("soal", bg.transform, "", 0, 10);
        m.waktu = Label("waktu", bg.transform, "", 200, 10);
        m.bg = bg;
        m.P1 = Obj("P1", null, 0, 0, 0, typeof(Canvas)).GetComponent<Canvas>();
        m.score1 = Label("score1", m.P1.transform, "", -200, 10);
        m.score2 = Label("score2", m.P1.transform, "", -100, 10);
        m.P1.gameObject.SetActive(false);
        m.minutes = 3;
        m.posisi1 = Obj("posisi1").transform;
        m.posisi2 = Obj("posisi2").transform;
        // Five lanes run from x -200 to 200, 100 apart; the text places are at z 150, and the
        // enemy places are 20 further along +z, at 170.
        m.postext = Enumerable.Range(0, 5).Select(k => (RectTransform)Obj("postext" + k, null, -200 + 100 * k, 0, 150, typeof(RectTransform)).transform).ToArray();
        m.postext2 = Enumerable.Range(0, 5).Select(k => (RectTransform)Obj("postext2_" + k, null, -200 + 100 * k, 0, 150, typeof(RectTransform)).transform).ToArray();
        m.enemypos = Enumerable.Range(0, 5).Select(k => Obj("enemypos" + k, null, -200 + 100 * k, 0, 170).transform).ToArray();
        m.enemy = enemy;
        m.player1 = Player("player1", typeof(playerMovementblutot), "peluru1");
        m.player2 = Player("player2", typeof(playerMovementblutot1), "peluru2");

        GameObject scores = Obj("pengubahtext", null, 0, 0, 0, typeof(NetworkView));
        scores.tag = "P1";
        pengubahtext texts = scores.AddComponent<pengubahtext>();
        texts.child1 = Label("child1", scores.transform);
        texts.child2 = Label("child2", scores.transform);
        texts.child3 = Label("child3", scores.transform);
    }

    static GameObject Player(string name, Type script, string bulletTag)
    {
        // Each player's bullet prefab is tagged with its own name, peluru1 or peluru2.
        GameObject bullet = Engine.Prefab(bulletTag, typeof(penggerak_PeluruBlutot), typeof(Collider));
        bullet.tag = bulletTag;
        bullet.GetComponent<penggerak_PeluruBlutot>().kecepatan = 100;
        bullet.GetComponent<Collider>().size = new Vector3(10, 10, 10);
        // The player is a prefab, so the gun objects made under it below become part of it, and a
        // copy made by Instantiate points posisi1 and posisi2 at its own guns.
        GameObject player = Engine.Prefab(name, typeof(NetworkView), typeof(AudioSource));
        Component movement = player.AddComponent(script);
        Set(movement, "peluru", bullet);
        // Both guns sit 5 units ahead along +z, the direction in which the players shoot.
        Set(movement, "posisi1", Obj("gun1", player.transform, 0, 0, 5).transform);
        Set(movement, "posisi2", Obj("gun2", player.transform, 0, 0, 5).transform);
        Set(movement, "firerate", 0.5f);
        return player;
    }
}
