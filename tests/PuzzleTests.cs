/*
 * Tests the puzzle level built by Scene.Level and the map added by Scene.Map: the static XuanZ
 * angle and its turns, the pen's colour and the blocks it wears down, undo snapshots, hearts and
 * records, and the map's start, win and leave paths. The tests call game methods directly or send
 * Unity messages through Touch, drive time with Host.Frame and Host.Run, and read results through
 * statics, Text and State. MapTests and NewPlayerTests build the level and a three-node map in
 * their constructors, which xUnit runs before each test, so every test in them starts from that
 * scene. MapTests also stores the record ^1-1%A^1-2% in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Scene
{
    // XQ, XE and XQ2 keep the target angle in 0..270 and move the floor marker with it.
    [Fact]
    public void AngleWraps()
    {
        Level();
        Make("DT/MC").SetActive(true);
        XuanZ.Jiao = 270;
        // XQ adds 90 and wraps: 270 + 90 = 360 becomes 0, and the floor shown for 0 is Cube360.
        XuanZ.XQ();
        Assert.Equal(0, XuanZ.Jiao);
        Assert.True(Make("DT/Cube360/XiaF").activeSelf);
        // XE takes 90 off and wraps: 0 − 90 becomes 270, shown by Cube90. Across these tests the
        // floor shown is always Cube(360 − Jiao).
        XuanZ.XE();
        Assert.Equal(270, XuanZ.Jiao);
        Assert.False(Make("DT/Cube360/XiaF").activeSelf);
        Assert.True(Make("DT/Cube90/XiaF").activeSelf);
        // XQ2 adds 180: 270 becomes 90, and 90 becomes 270 again.
        XuanZ.XQ2();
        Assert.Equal(90, XuanZ.Jiao);
        XuanZ.XQ2();
        Assert.Equal(270, XuanZ.Jiao);
        XuanZ.Jiao = 90;
        // From 90, XE gives 0 and sets Jiao_N to E.
        XuanZ.XE();
        Assert.Equal(0, XuanZ.Jiao);
        Assert.True(Make("DT/Cube360/XiaF").activeSelf);
        Assert.Equal("E", XuanZ.Jiao_N);
    }

    /// <summary>
    /// Builds the level with DT/MC shown and given QX_Pen, and returns that pen for the touch
    /// checks.
    /// </summary>
    GameObject Pen()
    {
        Level();
        Make("DT/MC").SetActive(true);
        Make("DT/MC").AddComponent<QX_Pen>();
        return Make("DT/MC");
    }

    // The pen changes colour at a QX pickup, wears down blocks of the other colour, fails on
    // a Guai and comes back from outside the box; the bubbles, QX_Bianse and JILU_MC beside it.
    [Fact]
    public void PenColourAndBlocks()
    {
        var pen = Pen();
        // A colour-1 pickup at (1, 1, 0); the pen later comes back to this x and y.
        var qx = Tagged("DT/QX1", "QX_1");
        qx.transform.position = new Vector3(1, 1, 0);
        var fk1 = Tagged("DT/FKY1", "FK_1");
        var fk2 = Tagged("DT/FKY2", "FK_2");
        // FKY2 starts 0.015 high, so two wear steps of 0.01 finish it: 0.015 becomes 0.005, and
        // the next touch hides the block.
        fk2.transform.localScale = new Vector3(1, 0.015f, 1);
        var fx = Add<QQTX>("Fx");
        (fx.KB, fx.QIQ0, fx.QIQ1, fx.QIQ2, fx.Mc0, fx.DT) = (Make("KB"), Make("QIQ0"), Make("QIQ1"), Make("QIQ2"), pen, Make("DT"));
        Add<Jiao_Pen>("DT/MC/Jiao");
        Host.Frame();

        // The pickup sets colour 1, tints MCC to a green of 0.4 and hides the pickup; fk1 is
        // expected at z 0.5 and fk2 at z -0.2.
        Touch(pen, qx, "OnTriggerStay");
        Assert.Equal("1", QX_Pen.MC_nub);
        Assert.Equal(0.4f, Make("DT/MC/MCC").GetComponent<SpriteRenderer>().color.g);
        Assert.False(qx.activeSelf);
        Assert.Equal((0.5f, -0.2f), (fk1.transform.position.z, fk2.transform.position.z));
        Host.Frame();
        Assert.Single(Make("DT").transform.Cast<Transform>(), t => t.name == "QIQ1");
        // At colour 1, the FK_1 block keeps its size and only the FK_2 block wears down.
        Touch(pen, fk1, "OnTriggerStay");
        Touch(pen, fk2, "OnTriggerStay");
        Assert.Equal(0.005f, fk2.transform.localScale.y, 4);
        Assert.Equal(1, fk1.transform.localScale.y);
        Touch(pen, fk2, "OnTriggerStay");
        Assert.False(fk2.activeSelf);

        // Outside the box, the pen is expected back at the pickup's x and y with z at -0.3.
        pen.transform.position = new Vector3(6, 0, 0);
        Host.Frame();
        Assert.Equal("(1.0, 1.0, -0.3)", pen.transform.position.ToString());

        var rock = Tagged("DT/Rock", "Untagged");
        // Two touches of Jiao on an untagged object, each followed by a frame, leave exactly one
        // QIQ0 under DT.
        Touch(Make("DT/MC/Jiao"), rock, "OnTriggerStay");
        Host.Frame();
        Touch(Make("DT/MC/Jiao"), rock, "OnTriggerStay");
        Host.Frame();
        Assert.Single(Make("DT").transform.Cast<Transform>(), t => t.name == "QIQ0");

        // A Guai writes Fail into DFNub and plays HM-1; the next frame hides the pen, plays HM1
        // and leaves one QIQ2.
        Touch(pen, Tagged("DT/Guai1", "Guai"), "OnTriggerStay");
        Assert.Equal("Fail", Text("Canvas/HM/DFNub"));
        Assert.Equal("HM-1", State("Canvas/HM"));
        Host.Frame();
        Assert.False(pen.activeSelf);
        Assert.Equal("HM1", State("Canvas/HM"));
        Assert.Single(Make("DT").transform.Cast<Transform>(), t => t.name == "QIQ2");

        var bs = Tagged("DT/QXB", "QX_1");
        var bs2 = Tagged("DT/QXB2", "QX_1");
        foreach (var b in new[] { bs, bs2 })
        {
            b.AddComponent<QX_Bianse>();
            b.AddComponent<Rigidbody>();
        }
        // With PayF at -1, the next frame is expected to switch gravity off for both QX_Bianse
        // blocks.
        XuanZ.PayF = -1;
        Host.Frame();
        Assert.False(bs.GetComponent<Rigidbody>().useGravity || bs2.GetComponent<Rigidbody>().useGravity);
        // A QX_2 hit leaves the QX_1 block in place, while a QX_3 hit hides it.
        bs.SendMessage("OnCollisionEnter", new Collision(Tagged("DT/QX2", "QX_2")));
        Assert.True(bs.activeSelf);
        bs.SendMessage("OnCollisionEnter", new Collision(Tagged("DT/QX3", "QX_3")));
        Assert.False(bs.activeSelf);

        var zone = Add<JILU_MC>("Zone");
        var mc = Add<CharacterController>("MC").gameObject;
        mc.transform.position = new Vector3(2, 3, 0);
        mc.transform.rotation = Quaternion.Euler(0, 0, 90);
        // JILU_MC sees the MC stay at (2, 3, 0) turned 90°. On exit the MC is expected at the
        // origin with z back at 90, even though its rotation was reset before the exit.
        Touch(zone.gameObject, mc, "OnTriggerStay");
        mc.transform.rotation = Quaternion.identity;
        Touch(zone.gameObject, mc, "OnTriggerExit");
        Assert.Equal("(0.0, 0.0, 0.0)", mc.transform.position.ToString());
        Assert.Equal(90, mc.transform.eulerAngles.z, 3);
        mc.transform.position = new Vector3(1, -6, 4);
        // A later frame with the MC at (1, -6, 4) is expected to zero x and y and keep z.
        Host.Frame();
        Assert.Equal("(0.0, 0.0, 4.0)", mc.transform.position.ToString());
    }

    // MC_BS knows the colours 0 to 3 only; only colours 1 and 2 wear each other's blocks down.
    [Fact]
    public void PenColourRules()
    {
        var pen = Pen();
        // MC_BS("0") gives a red of 1; 7, outside 0 to 3, leaves MC_nub at 0.
        QX_Pen.MC_BS("0");
        Assert.Equal(1, Make("DT/MC/MCC").GetComponent<SpriteRenderer>().color.r);
        QX_Pen.MC_BS("7");
        Assert.Equal("0", QX_Pen.MC_nub);
        var fk = Tagged("DT/FKX1", "FK_2");
        // At colour 0, and again at colour 3, the FK_2 block keeps x at 1.
        Touch(pen, fk, "OnTriggerStay");
        QX_Pen.MC_BS("3");
        Touch(pen, fk, "OnTriggerStay");
        Assert.Equal(1, fk.transform.localScale.x);
        QX_Pen.MC_BS("1");
        Touch(pen, fk, "OnTriggerStay");
        // At colour 1, the FKX1 block loses 0.01 on x and keeps y, whereas FKY2 lost its 0.01 on
        // y.
        Assert.Equal((0.99f, 1f), (fk.transform.localScale.x, fk.transform.localScale.y));
    }

    // XQ, key E and XQ2 turn DT over frames; blocks freeze during a turn and are released by axis.
    [Fact]
    public void TurnsTheLevel()
    {
        var xz = Level();
        Host.Frame();
        // With Stay_KG at 1 and the MC and counter shown, after 1.2 s the count is 0, Y1 is free
        // and X1 is held.
        XuanZ.Stay_KG = 1;
        Make("DT/MC").SetActive(true);
        Make("Canvas/XZNub").SetActive(true);
        Host.Run(1.2f);
        Assert.Equal("0", Text("XZNub"));
        var x1 = GameObject.Find("DT/X1").GetComponent<Rigidbody>();
        var y1 = GameObject.Find("DT/Y1").GetComponent<Rigidbody>();
        Assert.False(y1.isKinematic);
        Assert.True(x1.isKinematic);

        var zy = new GameObject("Z").AddComponent<ZUOYOUAN>();
        // During the turn that XQ starts, Y1 is expected to be kinematic and frozen on every axis,
        // the jump button to be at (-500, -500) and the Cube270 floor to show for Jiao 90.
        zy.XQ();
        Host.Frame();
        Assert.True(y1.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeAll, y1.constraints);
        Assert.Equal(new Vector2(-500, -500), GameObject.Find("Button jump").GetComponent<ETCButton>().anchorOffet);
        Assert.True(GameObject.Find("DT/Cube270/XiaF"));
        // After 1.3 s, DT stands at 90° and the count is 1; X1 is free apart from FreezePositionY,
        // Y1 is held, and the jump button is back at (80, 60).
        Host.Run(1.3f);
        Assert.Equal(90, xz.transform.eulerAngles.z, 3);
        Assert.Equal("1", Text("XZNub"));
        Assert.False(x1.isKinematic);
        Assert.Equal(~RigidbodyConstraints.FreezePositionY, x1.constraints);
        Assert.True(y1.isKinematic);
        Assert.Equal(new Vector2(80, 60), GameObject.Find("Button jump").GetComponent<ETCButton>().anchorOffet);

        // Key E turns back to 0, then XQ2 turns by 180; the count goes 2, 3, one per turn whatever
        // the turn's size.
        Host.PressKey(KeyCode.E);
        Host.Run(1.2f);
        Assert.Equal(0, xz.transform.eulerAngles.z, 3);
        zy.XQ2();
        Host.Run(2f);
        Assert.Equal(180, xz.transform.eulerAngles.z, 3);
        Assert.Equal("3", Text("XZNub"));
        Assert.True(GameObject.Find("DT/Cube180/XiaF"));
        Assert.False(GameObject.Find("DT/Cube270/XiaF"));
        zy.XZUIif();
        Assert.False(GameObject.Find("Canvas/Zuo"));
    }
}

public class MapTests : Scene
{
    ChuP_JC cj;
    XuanZ xz;
    /// <summary>
    /// Runs before every test in this class: it builds the level, a three-node map, Read_This on
    /// BaoC_XX and the PlayerPrefs record, then runs one frame.
    /// </summary>
    public MapTests()
    {
        xz = Level();
        cj = Map(3);
        Make("BaoC_XX").AddComponent<Read_This>();
        PlayerPrefs.SetString("BaoC_XX", "^1-1%A^1-2%");
        Host.Frame();
    }

    // A first press picks an entry, a second press on it runs it.
    [Fact]
    public void TitleMenu()
    {
        var play = Add<an_button>("PlayText");
        var load = Add<an_button>("LoadText");
        var exit = Add<an_button>("ExitText");
        foreach (var b in new[] { play, load, exit }) b.gameObject.AddComponent<Animator>();
        // The entry pressed first plays PlayText0; once another entry is picked, the former one
        // plays PlayText1. A second press on the picked entry runs it, so Exit asks the Host to
        // quit.
        load.Button_AN();
        Assert.Equal("PlayText0", State("LoadText"));
        exit.Button_AN();
        Assert.Equal("PlayText1", State("LoadText"));
        Assert.Equal("PlayText0", State("ExitText"));
        Assert.False(Host.QuitAsked);
        exit.Button_AN();
        Assert.True(Host.QuitAsked);
        load.Button_AN();
        load.Button_AN();
        // Two presses on Load set otag to AN_Read. After a frame, the record shows 1-1 with one
        // star and shows 1-2, while 1-3, absent from the record, stays hidden.
        Assert.Equal("AN_Read", ChuP_JC.otag);
        Host.Frame();
        Assert.True(GameObject.Find("1-2"));
        Assert.True(GameObject.Find("1-1/GQUI/XIN-1"));
        Assert.False(GameObject.Find("1-3"));

        // With the avatar on node 1-2, Play needs two presses before GameKS is 1 and GQ names that
        // node.
        Touch(cj.gameObject, GameObject.Find("1-2"));
        play.Button_AN();
        Assert.Equal(0, ChuP_JC.GameKS);
        play.Button_AN();
        Assert.Equal(1, ChuP_JC.GameKS);
        Assert.Equal("1-2", ChuP_JC.GQ);
    }

    // The avatar enters node 1-2 and U is pressed.
    [Fact]
    public void StartsALevelFromTheMap()
    {
        // U pressed before any node is entered leaves GameKS at 0.
        new GameObject("U").AddComponent<buttond_U>().buttonUU();
        Assert.Equal(0, ChuP_JC.GameKS);
        StartLevel(cj, "1-2");
        Assert.Equal(1, ChuP_JC.GameKS);
        Assert.False(GameObject.Find("CJ/ZMC"));
        Assert.True(GameObject.Find("Game-Camera"));
        Assert.True(GameObject.Find("DT/MC"));
        foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3", "Zuo", "You", "Zu180", "JiaButton", "Button_TC", "Button_TB", "XZNub" })
            Assert.True(GameObject.Find("Canvas/" + n), n);
        // GQ/ABC exists but is inactive, so GameObject.Find misses it while transform.Find still
        // reaches it.
        Assert.False(GameObject.Find("GQ/ABC"));
        Assert.False(Make("GQ").transform.Find("ABC").gameObject.activeSelf);
        Host.Frame();
        // The counts match the level's blocks: X1 and X2, then Y1, then Q_1, and no G.
        Assert.Equal((2f, 1f, 1f, 0f), (XuanZ.X_nub, XuanZ.Y_nub, XuanZ.Q_nub, XuanZ.G_nub));
        // DT starts small, at 0.03 after one frame, and is expected at full size after 1.2 s; Y1
        // stays kinematic until then.
        Assert.Equal(0.01f + 0.02f, xz.transform.localScale.x, 4);
        Assert.True(GameObject.Find("DT/Y1").GetComponent<Rigidbody>().isKinematic);
        Host.Run(0.6f);
        Assert.False(GameObject.Find("1-1"));
        Host.Run(0.6f);
        Assert.Equal(1, xz.transform.localScale.x, 1);
        Assert.False(GameObject.Find("DT/Y1").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("0", Text("XZNub"));
    }

    // A snapshot before each of two turns; each undo turns back and restores one.
    [Fact]
    public void UndoesTurns()
    {
        StartLevel(cj, "1-2");
        Host.Run(1.2f);
        var hb = Make("Canvas/Button_TB").AddComponent<Button_HuiBU>();
        hb.TB_Text = Make("Canvas/Button_TB/TB_Text").GetComponent<UnityEngine.UI.Text>();
        // Load_Bu with no snapshot leaves the text empty.
        hb.Load_Bu();
        Assert.Equal("", hb.TB_Text.text);
        Make("DT/X1").transform.position = new Vector3(1, 2, 0);
        // An object whose name holds ^ and #, the snapshot's own separators, is tagged JQTextJH;
        // the text is still expected to begin with X1 and end with MC.
        Tagged("DT/3^#1", "JQTextJH");
        hb.BaoC_Bu();
        // Each object is written as $name^position^rotation^scale^active, after a leading #0.
        Assert.StartsWith("#0$X1^(1, 2, 0)^(0, 0, 0, 1)^(1, 1, 1)^True^$X2^", hb.TB_Text.text);
        Assert.EndsWith("$MC^(0, 0, 0)^(0, 0, 0, 1)^(1, 1, 1)^True^@9%0%%3%", hb.TB_Text.text);
        XuanZ.XQ();
        Host.Run(1.3f);
        // A second snapshot is taken after the first turn, then a second turn brings the count to
        // 2.
        hb.BaoC_Bu();
        XuanZ.XQ();
        Host.Run(1.3f);
        Assert.Equal("2", Text("XZNub"));
        // These changes come after the last snapshot, and Load_Bu must undo them.
        Make("DT/X1").transform.position = new Vector3(3, 3, 0);
        Make("DT/Y1").SetActive(false);
        Make("DT/Q_1").transform.localScale = new Vector3(2, 2, 2);
        QX_Pen.MC_BS("1");

        // Load_Bu plays TB_an_U and turns DT back to 90°; X1 returns at (-2, 1, 0), which is its
        // saved (1, 2, 0) turned 90° about z.
        hb.Load_Bu();
        Assert.Equal("TB_an_U", State("Canvas/JiaButton"));
        Host.Run(1.3f);
        Assert.Equal(90, xz.transform.eulerAngles.z, 3);
        Assert.Equal("(-2.0, 1.0, 0.0)", Make("DT/X1").transform.position.ToString());
        Assert.True(Make("DT/Y1").activeSelf);
        Assert.Equal(1, Make("DT/Q_1").transform.localScale.x, 3);
        // The pen colour comes back as 3 with a blue of 0 and the count as 1, and exactly one #
        // snapshot is left in the text.
        Assert.Equal("3", QX_Pen.MC_nub);
        Assert.Equal(0, Make("DT/MC/MCC").GetComponent<SpriteRenderer>().color.b);
        Assert.Equal("1", Text("XZNub"));
        Assert.Equal(1, hb.TB_Text.text.Split('#').Length - 1);

        // The second load returns to the first snapshot: 0°, X1 at (1, 2, 0), a count of 0 and no
        // text left.
        hb.Load_Bu();
        Host.Run(1.3f);
        Assert.Equal(0, xz.transform.eulerAngles.z, 3);
        Assert.Equal("(1.0, 2.0, 0.0)", Make("DT/X1").transform.position.ToString());
        Assert.Equal("0", Text("XZNub"));
        Assert.Equal("", hb.TB_Text.text);
        // Values that are not round come back as they were saved.
        var x2 = Make("DT/X2").transform;
        (x2.position, x2.rotation) = (new Vector3(1.25f, 0, 0), Quaternion.Euler(0, 0, 45));
        // Save, turn and load once more: 1.25 and 45° are expected back to four decimals.
        hb.BaoC_Bu();
        XuanZ.XQ();
        Host.Run(1.3f);
        hb.Load_Bu();
        Host.Run(1.3f);
        Assert.Equal(1.25f, x2.position.x, 4);
        Assert.Equal(45, x2.eulerAngles.z, 4);
    }

    // The Kuan frame of the hearts the count still earns (thresholds 1, 2, 4).
    [Fact]
    public void HeartsIndicator()
    {
        foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3", "XZNub" }) Make("Canvas/" + n).SetActive(true);
        Add<QGXXK>("Hearts");
        // The XZ_Xin texts from Level are 4, 2 and 1; a count of 1 frames Xin3, 2 frames Xin2, 4
        // frames Xin1 and 5 frames none.
        foreach (var (count, lit) in new[] { ("1", "XZ_Xin3"), ("2", "XZ_Xin2"), ("4", "XZ_Xin1"), ("5", "") })
        {
            Make("Canvas/XZNub").GetComponent<UnityEngine.UI.Text>().text = count;
            Host.Frame();
            foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3" })
                Assert.Equal(n == lit, Make("Canvas/" + n + "/Kuan").activeSelf);
        }
    }

    // Hearts by the count against the thresholds, the record "^1-2%AB", the next level unlocked.
    [Fact]
    public void ScoresAndRecords()
    {
        Level();
        Map(3);
        var win = Add<New_Win>("DT/Win");
        // A count of 1 earns three hearts, ABC; 3 earns one, A; 5 earns none; and 1-1 with 2 earns
        // AB. Winning 1-2 adds ^1-3% and sets nextGQ to 3, while 1-1's record already holds 1-2.
        foreach (var (gq, count, before, after) in new[] {
            ("1-2", "1", "^1-1%A^1-2%", "^1-1%A^1-2%ABC^1-3%"),
            ("1-2", "3", "^1-1%A^1-2%", "^1-1%A^1-2%A^1-3%"),
            ("1-2", "5", "^1-1%A^1-2%", "^1-1%A^1-2%^1-3%"),
            ("1-1", "2", "^1-1%^1-2%", "^1-1%AB^1-2%") })
        {
            foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3" }) Make("Canvas/" + n).SetActive(true);
            Make("CJGQ-0/" + gq).SetActive(true);
            ChuP_JC.GQ = gq;
            New_Win.nextGQ = "";
            Make("BaoC_XX").GetComponent<UnityEngine.UI.Text>().text = before;
            Make("Canvas/HM/DFNub").GetComponent<UnityEngine.UI.Text>().text = count;
            win.Win();
            Assert.Equal(after, Text("BaoC_XX"));
            Assert.Equal(gq == "1-2" ? "3" : "", New_Win.nextGQ);
            // The node's first star shows whenever a heart is earned, and it is hidden again for
            // the next case.
            Assert.Equal(count != "5", Make("CJGQ-0/" + gq + "/GQUI/XIN-1").activeSelf);
            Make("CJGQ-0/" + gq + "/GQUI/XIN-1").SetActive(false);
        }
    }

    // The record read at start shows nodes with their stars; Old_SM places the avatar.
    [Fact]
    public void MapShowsSavedProgress()
    {
        foreach (var i in new[] { 1, 2, 3 }) Make("CJGQ-0/1-" + i + "/GQUI").GetComponent<Animator>().Play("GQUI");
        // P1 sits under 1-11 at (5, 5, 0); Old_SM names P1, so the avatar is expected to be placed
        // there.
        Make("1-11/P1").transform.position = new Vector3(5, 5, 0);
        Make("Old_SM").GetComponent<UnityEngine.UI.Text>().text = "P1,";
        // Game = 1 keeps the map nodes shown; setting it back to 0 hides them within 0.6 s.
        GQ_BCXS.Game = 1;
        Host.Run(0.6f);
        Assert.Equal("^1-1%A^1-2%", Text("BaoC_XX"));
        Assert.True(GameObject.Find("1-1/GQUI/XIN-1"));
        Assert.False(GameObject.Find("1-1/GQUI/XIN-2"));
        Assert.True(GameObject.Find("1-2/GQUI"));
        Assert.False(GameObject.Find("1-2/GQUI/XIN-1"));
        Assert.False(GameObject.Find("1-3"));
        Assert.Equal("(5.0, 5.0, 0.0)", GameObject.Find("CJ/ZMC").transform.position.ToString());
        // Node 1-2, the last node in the record, plays GQUISX, and its GQUI is expected at time
        // 0.2.
        var ui = Make("CJGQ-0/1-2/GQUI").GetComponent<Animator>();
        Assert.Equal(("GQUI", 0.2f), (ui.state, ui.stateTime));
        Assert.Equal("GQUISX", State("CJGQ-0/1-2"));
        GQ_BCXS.Game = 0;
        Host.Run(0.6f);
        Assert.False(GameObject.Find("1-1"));
    }

    // Scenery hides while a level is played and comes back after; the avatar fades in.
    [Fact]
    public void SceneryFollowsTheState()
    {
        Add<XiuGai_CZYS>("Scenery");
        Make("Scenery/Tree");
        var title = Add<SpriteRenderer>("Title");
        title.gameObject.AddComponent<ShouYeTM>();
        // While GameKS is 1, the scenery child hides and the title fades to an alpha between 0.05
        // and 0.1; at 0, both come back.
        ChuP_JC.GameKS = 1;
        Host.Run(0.5f);
        Assert.False(Make("Scenery/Tree").activeSelf);
        Assert.InRange(title.color.a, 0.05f, 0.1f);
        ChuP_JC.GameKS = 0;
        Host.Run(0.5f);
        Assert.True(Make("Scenery/Tree").activeSelf);
        Assert.True(title.color.a >= 1);
        Add<JBCX>("Fader");
        // MCJBXS sets the avatar's MCC to alpha 0; it is expected at 0.5 after 1 s, and KG is
        // expected at 0 after 2.1 s more.
        JBCX.MCJBXS();
        Assert.Equal(0, Make("CJ/ZMC/MCC").GetComponent<SpriteRenderer>().color.a);
        Host.Run(1f);
        Assert.Equal(0.5f, Make("CJ/ZMC/MCC").GetComponent<SpriteRenderer>().color.a, 2);
        Host.Run(1.1f);
        Assert.Equal(0f, JBCX.KG);
    }
}

// A new player: the map as the map scene holds it (node 1-1 shown, BaoC_XX read at start), with
// no saved record.
public class NewPlayerTests : Scene
{
    readonly ChuP_JC cj;
    /// <summary>
    /// Runs before each test: it builds the level and map, shows node 1-1 and reads BaoC_XX at
    /// start, with no record stored.
    /// </summary>
    public NewPlayerTests()
    {
        Level();
        cj = Map(3);
        Make("CJGQ-0/1-1").SetActive(true);
        Make("BaoC_XX").AddComponent<Read_This>();
        Host.Frame();
    }

    /// <summary>
    /// Starts level 1-1, waits 1.2 s, then makes n XQ turns of 1.3 s each.
    /// </summary>
    void Turns(int n)
    {
        StartLevel(cj, "1-1");
        Host.Run(1.2f);
        for (int i = 0; i < n; i++)
        {
            XuanZ.XQ();
            Host.Run(1.3f);
        }
    }

    // Three turns, then MC reaches the exit of level 1-1: one heart.
    [Fact]
    public void WinsALevel()
    {
        // Three turns give a count of 3, which earns one heart against the thresholds 1, 2 and 4,
        // hence the expected record with A for 1-1 and the added 1-2.
        Turns(3);
        var go = Make("DT/Win");
        foreach (var n in new[] { "GO1", "GO2", "GO3" }) Make("DT/Win/蓝色魔法阵加血/" + n, false);
        go.AddComponent<New_Win>();
        Touch(go, Make("DT/MC"));
        Host.Run(0.6f);
        Make("Canvas").GetComponent<TCGN>().WinGame();
        Assert.Equal("^1-1%A^1-2%", Text("BaoC_XX"));
        Assert.Equal("^1-1%A^1-2%", PlayerPrefs.GetString("BaoC_XX", ""));
        Assert.True(GameObject.Find("Canvas/HM/DFNub/XIN-1"));
        Assert.False(GameObject.Find("Canvas/HM/DFNub/XIN-2"));
        Assert.True(GameObject.Find("1-1/GQUI/XIN-1"));
        Assert.Equal(0, ChuP_JC.GameKS);
        // After 1.6 s more, DT is back under GQ and the avatar stands one unit above node 1-1,
        // which sits at (2, 0, 0); the counter is gone and node 1-2 plays GQCX01.
        Host.Run(1.6f);
        Assert.Equal("GQ", GameObject.Find("DT").transform.parent.name);
        Assert.Equal("(2.0, 1.0, 0.0)", GameObject.Find("CJ/ZMC").transform.position.ToString());
        Assert.False(GameObject.Find("Canvas/XZNub"));
        Assert.Equal("GQCX01", State("CJGQ-0/1-2"));
        Assert.False(GameObject.Find("Canvas/HM/DFNub/XIN-1"));
    }

    // Level 1-1 started, turned and left with Button_TC; then the same again.
    [Fact]
    public void LeavesAndReplays()
    {
        for (int round = 0; round < 2; round++)
        {
            Turns(1);
            // TCGame leaves the level, and after 1.2 s the XuanZ statics are expected back at -1,
            // 0, 0 and empty, in both rounds.
            Make("Canvas").GetComponent<TCGN>().TCGame();
            Host.Run(1.2f);
            Assert.Equal(0, ChuP_JC.GameKS);
            Assert.Equal((-1f, 0f, 0f, ""), (XuanZ.XZ_nub, XuanZ.Jiao, XuanZ.X_nub, XuanZ.Jiao_N));
            Assert.Equal("(2.0, 1.0, 0.0)", GameObject.Find("CJ/ZMC").transform.position.ToString());
            Assert.False(GameObject.Find("Game-Camera"));
            Assert.False(GameObject.Find("Canvas/Zuo"));
            Assert.False(GameObject.Find("DT/MC"));
            Assert.Equal(0, GameObject.Find("DT").transform.eulerAngles.z, 3);
        }
        // Leaving earns nothing, so the record holds only ^1-1%.
        Assert.Equal("^1-1%", Text("BaoC_XX"));
    }
}
