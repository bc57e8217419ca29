using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

// The scenes as the Unity editor holds them: objects, names, tags, children, field values, prefabs and each button's wiring.
public static class Scenes
{
    /// <summary>
    /// Engine.Load and SceneManager.LoadScene turn a build index into a name through this array, so
    /// the order matters: 0 is lobby and 5 is net2d.
    /// </summary>
    public static string[] names = { "lobby", "artillery", "boss", "rose", "maze", "net2d", "tank3d", "list" };
    public static string playScene;

    public static void Build(string scene)
    {
        switch (scene)
        {
            case "lobby":
                Lobby();
                break;
            case "artillery":
                Artillery();
                break;
            case "boss":
                Boss();
                break;
            case "rose":
                Rose();
                break;
            case "maze":
                Maze();
                break;
            case "net2d":
                Net2d();
                break;
            case "tank3d":
                New("ground", null);
                break;
            case "list":
                List();
                break;
        }
    }

    static GameObject New(string name, GameObject parent, params Type[] types)
    {
        return Put(name, parent, "Untagged", 0, 0, types);
    }

    /// <summary>
    /// The position is set as local after parenting, so pt at (0.5, 0.3) sits that far from its
    /// tank; with no parent the object is a root.
    /// </summary>
    static GameObject Put(string name, GameObject parent, string tag, float x, float y, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.tag = tag;
        g.transform.SetParent(parent?.transform, false);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>
    /// A panel made inactive stays out of Awake and every frame pass, together with all its
    /// children, until something activates it.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject g = New(name, parent, typeof(RectTransform));
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A given type replaces Button, as for Ydon, Fire123 and Bfx; the call is wired only when one
    /// is passed, and the host's click command invokes it.
    /// </summary>
    static GameObject Button(string name, GameObject parent, UnityAction call, Type type = null)
    {
        GameObject g = New(name, parent, typeof(RectTransform), type ?? typeof(Button));
        if (call != null)
        {
            g.GetComponent<Button>().onClick.AddPersistentListener(call);
        }
        return g;
    }

    static GameObject Text(string name, GameObject parent, string text)
    {
        GameObject g = New(name, parent, typeof(RectTransform), typeof(Text));
        g.GetComponent<Text>().text = text;
        return g;
    }

    /// <summary>
    /// Sets a public field by name on the component's own type and silently skips a name that the
    /// type lacks, so one call serves every script type given an rg or rg2d.
    /// </summary>
    static void Set(Component c, string field, object value)
    {
        c.GetType().GetField(field)?.SetValue(c, value);
    }

    // A shell prefab: a body, a collider and its script, whose rg is the body.
    static GameObject Shell<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        // The shell is built during Build, so nothing wakes, and Engine.Prefab then takes it out
        // with the script in place; the template never steps.
        GameObject g = Put(name, null, tag, 0, 0, typeof(Rigidbody2D), typeof(Collider2D));
        Set(g.AddComponent<T>(), "rg", g.GetComponent<Rigidbody2D>());
        return Engine.Prefab(g);
    }

    static GameObject Brick()
    {
        return Engine.Prefab(Put("qiang", null, "pohuai_qiang", 0, 0, typeof(Collider2D)));
    }

    static void Walls()
    {
        Put("wai_qiang", null, "wai_qiang", 0, -6, typeof(Collider2D));
        Put("shu_qiang", null, "shu_qiang", 20, 0, typeof(Collider2D));
    }

    static GameManger Manager()
    {
        // Each scene that uses this gets a fresh Brick template, a kaka object and a canvas whose
        // Replay0 button calls the manager; the returned manager wires the end buttons.
        var gm = New("GameManger", null).AddComponent<GameManger>();
        gm.qiang = Brick();
        gm.kaka = New("kaka", null);
        gm.canvas = Panel("canvas", null);
        Button("Replay0", gm.canvas, gm.Replay0);
        return gm;
    }

    static void List()
    {
        GameObject canvas = Panel("Canvas", null);
        // ces is built with its Text child and then the whole tree becomes ui.ces, so neither
        // stays in the scene; ces2 and the cho button stay.
        GameObject ces = Button("ces", null, null);
        Text("Text", ces, "");
        var ui = New("UIManger", canvas).AddComponent<UIManger>();
        ui.ces = Engine.Prefab(ces);
        ui.ces2 = Panel("ces2", canvas);
        Button("cho", canvas, ui.cho);
    }

    static void Lobby()
    {
        // One object carries the lobby, HUD and discovery scripts, and each panel is one object
        // set into several of their fields, so a panel that one script hides is hidden for all.
        GameObject bm = New("ButtonManger", null);
        var lm = bm.AddComponent<LobbyManger>();
        var hud = bm.AddComponent<ButtonManger>();
        var dm = bm.AddComponent<DiscoveryManger>();
        // Load removes objects by their root, so this canvas goes or stays with the lobby object.
        GameObject canvas = Panel("canvas", bm);
        hud.manager = lm;
        hud.Buma = bm;
        hud.dism = dm;
        lm.discovery = dm;
        lm.canvas = canvas;
        lm.lobbyScene = "lobby";
        lm.playScene = playScene;
        lm.no1 = hud.no1 = Panel("no1", canvas);
        lm.no2 = hud.no2 = dm.no2 = Panel("no2-玩家房间大厅", canvas);
        lm.no3 = hud.no3 = dm.no3 = Panel("no3", canvas);
        lm.no4 = hud.no4 = Panel("no4", canvas);
        hud.qx = Panel("qx", canvas);
        hud.tc2 = Panel("tc2", canvas, false);
        dm.tz3 = Panel("tz3", canvas);
        dm.useNetworkManager = true;
        Button("no1StartFJ", hud.no1, hud.no1StartFJ);
        Button("xz_startAsClient", hud.no1, dm.xz_startAsClient);
        Button("exit1", hud.no1, hud.exit1);
        Button("Addwj", hud.no2, lm.Addwj);
        Button("no2StopAll", hud.no2, hud.no2StopAll);
        Button("no3_stopBroadcast", hud.no3, dm.no3_stopBroadcast);
        Button("no3StopLJ", hud.no3, hud.no3StopLJ);
        Button("retu2", hud.no4, hud.retu2);
        Button("retu", hud.no4, hud.retu);
        // The fangj template carries the Fjdz tag and an empty Text child; the tag is set after
        // Button, which gives Untagged.
        dm.fangj = Button("fangj", null, null);
        dm.fangj.tag = "Fjdz";
        Text("Text", dm.fangj, "");
        Engine.Prefab(dm.fangj);

        // Its four template objects are roots of their own, each taken out at once; the lobby
        // player itself is taken out after them.
        var lp = New("LobbyPlayer", null, typeof(NetworkIdentity)).AddComponent<LobbyPlayer>();
        lp.no2bdxx = Engine.Prefab(New("no2bdxx", null, typeof(RectTransform), typeof(Text)));
        lp.no2ydxx = Engine.Prefab(New("no2ydxx", null, typeof(RectTransform), typeof(Text)));
        lp.no2zb = Engine.Prefab(Button("no2zb", null, null));
        lp.no2qxzb = Engine.Prefab(Button("no2qxzb", null, null));
        lm.lobbyPlayerPrefab = lp;
        Engine.Prefab(lp.gameObject);
        // The game-player template is the 3D tank only when playScene is tank3d, and the 2D tank
        // for any other scene.
        lm.gamePlayerPrefab = Engine.Prefab(playScene == "tank3d" ? Tank3d(canvas) : Tank2d());
    }

    static GameObject Tank2d()
    {
        // shu, ying and the tank's own canvas start hidden, and the fs and stop02 buttons under
        // that canvas with them.
        GameObject tank = New("Masterd", null, typeof(SpriteRenderer), typeof(Collider2D), typeof(NetworkIdentity));
        var m = tank.AddComponent<Masterd>();
        m.shu = Panel("shu", tank, false);
        m.ying = Panel("ying", tank, false);
        m.canvas = Panel("canvas", tank, false);
        Button("fs", m.canvas, m.fs);
        Button("stop02", m.canvas, m.stop02);
        m.paoDan = Shell<Pao>("paoDan");
        m.pt = Put("pt", tank, "Untagged", 0.5f, 0.3f, typeof(SpriteRenderer));
        return tank;
    }

    // The on-screen stick's handle stands on the lobby's canvas, which stays across scenes.
    static GameObject Tank3d(GameObject screen)
    {
        GameObject tank = New("playerController", null, typeof(Rigidbody), typeof(NetworkIdentity));
        var p = tank.AddComponent<playerController>();
        p.cam = New("cam", tank, typeof(Camera));
        p.zd = Engine.Prefab(New("zd", null, typeof(Rigidbody)));
        p.tou = New("tou", tank).transform;
        p.tou.localRotation = Quaternion.Euler(-90, 0, 0);
        p.xukon = New("xukon", tank, typeof(MeshRenderer));
        p.Zx = Put("Zx", screen, "Untagged", 200, 200);
        p.mast = New("mast", tank, typeof(Rigidbody));
        return tank;
    }

    static void Net2d()
    {
        var gm = New("GameMethod", null, typeof(NetworkIdentity)).AddComponent<GameMethod>();
        gm.kaka = Brick();
        gm.ka = New("ka", null);
        Walls();
        Put("poh2", null, "poh2", 0, 4, typeof(Collider2D));
    }

    static void Artillery()
    {
        // The tank is tagged master at the origin with its cannon 0.5 above; the computer at (15,
        // -4) shares the player's shell template and controls canvas.
        GameManger gm = Manager();
        GameObject shell = Shell<Pao>("paoDan");
        GameObject controls = Panel("controls", null);
        GameObject end = Panel("end", null, false);
        Button("Replay1", end, gm.Replay1);
        Button("Replay01", end, gm.Replay01);
        Button("exit1", end, gm.exit1);
        GameObject tank = Put("Tank", null, "master", 0, 0, typeof(Collider2D));
        var master = tank.AddComponent<Master>();
        master.end = end;
        master.v2 = new Vector2(-15, -4);
        GameObject cannon = Put("Xuanz", tank, "Untagged", 0, 0.5f);
        var xz = cannon.AddComponent<Xuanz>();
        xz.paoDan = shell;
        xz.canvas = controls;
        Button("up2", controls, xz.up2);
        Button("down2", controls, xz.down2);
        Button("faShe", controls, xz.faShe);
        // Makes Ydon1 to Ydon4, each knowing its number and holding the tank and its cannon.
        for (int x = 1; x <= 4; x++)
        {
            var y = Button("Ydon" + x, controls, null, typeof(Ydon)).GetComponent<Ydon>();
            y.x = x;
            y.rg2d = tank;
            y.ps = cannon;
        }
        GameObject computer = Put("AIgon", null, "Untagged", 15, -4);
        var ai = computer.AddComponent<AIgon>();
        ai.PDan = shell;
        ai.Dren = tank;
        ai.Ps = Put("Ps", computer, "Untagged", 0, 0.5f);
        ai.canvas = controls;
        Walls();
    }

    // The player's cannon and controls of the boss and rose scenes: its fire point is Newxz.
    static Newxz Cannon(GameObject end, GameObject yrya)
    {
        // The cannon stands at (-8, 0); its four move buttons each get it as rg2d by field name,
        // and Fire123 gets the slider under the same controls panel.
        GameObject cannon = Put("Cannon", null, "Untagged", -8, 0);
        GameObject controls = Panel("controls", null);
        var charge = Button("Fire123", controls, null, typeof(Fire123)).GetComponent<Fire123>();
        charge.nslider = New("Slider", controls, typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
        foreach (var type in new[] { typeof(Up123), typeof(Down123), typeof(Left123), typeof(Right123) })
        {
            Set(Button(type.Name, controls, null, type).GetComponent<Button>(), "rg2d", cannon);
        }
        var n = Put("Newxz", cannon, "Untagged", 0.5f, 0.5f).AddComponent<Newxz>();
        // Newxz sits 0.5 right and 0.5 up on the cannon, turned 135 degrees about z, and its shell
        // template is a Pao03 tagged pao_dan.
        n.transform.localRotation = Quaternion.Euler(0, 0, 135);
        n.PaoDan = Shell<Pao03>("PaoDan", "pao_dan");
        GameObject fire = Button("FaShe", controls, n.FaShe);
        // With no end object, as in boss, end is the FaShe button, which Boss then gives to the
        // boss as fire.
        n.end = end ?? fire;
        n.Yrya = yrya;
        return n;
    }

    /// <summary>
    /// A hidden panel with Replay2 and Replay01 buttons wired to the shared manager; boss makes two
    /// of them.
    /// </summary>
    static GameObject EndPanel(string name, GameManger gm)
    {
        GameObject end = Panel(name, null, false);
        Button("Replay2", end, gm.Replay2);
        Button("Replay01", end, gm.Replay01);
        return end;
    }

    static void Boss()
    {
        GameManger gm = Manager();
        var hp = New("GameHP", null).AddComponent<GameHP>();
        // The two markers stand at y 4, over the cannon at x -8 and the boss at x 8.
        hp.Dhp = Put("Dhp", null, "Untagged", -8, 4);
        hp.Zhp = Put("Zhp", null, "Untagged", 8, 4);
        hp.Dhps = Shell<Pohuai>("Dhps");
        hp.Zhps = Shell<Pohuai1>("Zhps");
        hp.endZ03 = EndPanel("endZ03", gm);
        hp.endD03 = EndPanel("endD03", gm);
        var boss = Put("Bossun", null, "Untagged", 8, 0).AddComponent<Bossun>();
        boss.YDYH2 = Panel("YDYH2", null, false);
        boss.YTYX2 = Panel("YTYX2", null, false);
        boss.YRYA2 = Panel("YRYA2", null, false);
        boss.YDYH = Shell<PliXiao>("YDYH");
        boss.YTYX = Shell<PliXiao>("YTYX");
        boss.YRYA = Panel("YRYA", null, false);
        boss.Zhp = hp.Zhp;
        Newxz n = Cannon(null, boss.YRYA);
        boss.fire = n.end;
        Walls();
    }

    static void Rose()
    {
        Manager();
        // Here end and Yrya are plain empty roots, so n.end is that object and not the FaShe
        // button.
        Newxz n = Cannon(New("end", null), New("Yrya", null));
        var rose = Put("Meigui", null, "Untagged", 8, 0).AddComponent<Meigui>();
        rose.PDan = Shell<MeigPao03>("PDan");
        rose.PDan2 = Shell<MeigPao03>("PDan2");
        rose.PDan3 = Shell<MeigPao03>("PDan3");
        rose.PDan4 = Shell<MeigPao03>("PDan4");
        rose.PDan5 = Shell<MeigPao03>("PDan5");
        // Dren is the Cannon object, the parent of Newxz, at (-8, 0).
        rose.Dren = n.transform.parent.gameObject;
        Walls();
    }

    static void Maze()
    {
        // The maze tank is tagged master at the origin, its end panel starts hidden, and v2 is
        // (-8, -4).
        GameObject tank = Put("Tank", null, "master", 0, 0, typeof(Collider2D));
        GameObject end = Panel("end", null, false);
        var master = tank.AddComponent<Master>();
        master.end = end;
        master.v2 = new Vector2(-8, -4);
        GameObject fxp = Panel("fxp", null);
        // Makes Bfx1 to Bfx4 under the fxp panel, each with its number and the tank.
        for (int x = 1; x <= 4; x++)
        {
            var b = Button("Bfx" + x, fxp, null, typeof(Bfx)).GetComponent<Bfx>();
            b.x = x;
            b.master = tank;
        }
        GameObject computer = New("Aigo", null);
        var ai = computer.AddComponent<Aigo>();
        ai.tank = Put("gun", computer, "Untagged", 0, 0.5f);
        ai.zd = Engine.Prefab(New("zd", null, typeof(Rigidbody2D)));
        // The End goal at (8, 4) has a collider and holds the fxp and end panels and a sound
        // object; only the wai_qiang wall is built here.
        var goal = Put("End", null, "Untagged", 8, 4, typeof(Collider2D)).AddComponent<End>();
        goal.fxp = fxp;
        goal.end = end;
        goal.audioEnd = New("audioEnd", null, typeof(AudioSource));
        Put("wai_qiang", null, "wai_qiang", 0, -6, typeof(Collider2D));
    }
}
