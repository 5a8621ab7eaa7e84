/*
 * xUnit tests that drive the game's scripts through helpers from the Scene base class: named
 * objects are built with Add, Make and Tagged, trigger messages are sent with Touch, and time
 * passes through Host. TitleTests plays the title book up to the load of Game1-1. AdventureTests
 * builds the hero and the on-screen stick in its constructor, which xUnit runs again for each
 * test, and then covers many areas: movement and view turns, landing and the camera, pickups and
 * the bag text, quests, talks with choices, portals, endings, trigger animations and shadows. Most
 * checks read game state from UI texts and animator state names, so the expected strings show the
 * formats the scripts write. Static fields such as YaoGan00.JiaoD and JumpJT are set directly
 * where a test needs a given view or jump state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Scene
{
    public TitleTests() : base("StarUI") { }

    // Open the book, name a woman hero, turn the page into Game1-1.
    [Fact]
    public void TitleBook()
    {
        var book = Add<Start_Book>("Book");
        book.StBook = Add<Animator>("Start_Book");
        book.MC_BC = Txt("MC_Name_An");
        Add<BaoCun>("MC_Name_An");
        Add<fbl>("Res");
        Make("StartAN");
        Add<Animator>("Canvas/YaoQH", false);
        Add<InputField>("Canvas/YaoQH/ShuText").text = "Lin";
        Add<Animator>("Canvas/HeiBu0", false);
        var next = Add<Next_Text>("NextPage");
        next.StBook = book.StBook;
        Host.Frame();
        // The first frame runs the components' start-up, after which the screen is expected at
        // 1440 by 720.
        Assert.Equal((1440, 720), (Screen.width, Screen.height));

        // Opening the book is expected to remove StartAN and open the naming panel in state
        // YaoQH_1.
        book.Statr_Book3();
        Assert.False(GameObject.Find("StartAN"));
        Assert.Equal("YaoQH_1", State("Canvas/YaoQH"));
        book.YaoQH_Weman();
        book.YaoQH_OK();
        // The typed name and the chosen side are joined by a comma. Choosing again replaces the
        // side instead of appending it, so the result is "Lin,Man" and not "Lin,WeMan,Man".
        Assert.Equal("Lin,WeMan", Text("MC_Name_An"));
        book.YaoQH_Man();
        book.YaoQH_OK();
        Assert.Equal("Lin,Man", Text("MC_Name_An"));
        Assert.Equal("YaoQH_0", State("Canvas/YaoQH"));

        // The page turn is triggered the way a click would trigger it, through the OnMouseDown
        // message.
        next.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("HeiBu01", State("Canvas/HeiBu0"));
        // The scene is still StarUI 0.9 s after the click and is Game1-1 by 1.1 s, so the load
        // must fall between the two.
        Host.Run(0.9f);
        Assert.Equal("StarUI", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Game1-1", SceneManager.GetActiveScene().name);
        // The title objects are gone after the load, while MC_Name_An survives it with the chosen
        // name.
        Assert.False(book || next || GameObject.Find("Canvas") || GameObject.Find("StartAN"));
        Assert.Equal("Lin,Man", Text("MC_Name_An"));
    }
}

public class AdventureTests : Scene
{
    readonly GameObject hero;
    readonly YaoGan00 stick;

    public AdventureTests() : base("Game1-1")
    {
        hero = Adventure();
        stick = Add<YaoGan00>("CaoZ_0/YaoG/Knob");
        // The knob and its base both start at (100, 100), so the knob begins centred; the drag
        // checks below measure its offset from this point.
        stick.transform.parent.position = new Vector3(100, 100, 0);
        stick.transform.position = new Vector3(100, 100, 0);
        stick.Mc0 = hero;
        stick.An1 = Add<Animator>("Camera0");
        stick.Mc0_1 = Add<Animator>("Mc/Mc0/Body1");
        stick.Mc0_2 = Add<Animator>("Mc/Mc0/Body2");
        stick.CJ90_0 = Make("CJ90_0", false);
        stick.QIQ0 = Make("Trail");
    }

    // Walk, run, jump, crouch and turn the view with the buttons, the keys and the knob.
    [Fact]
    public void WalksJumpsAndTurnsTheView()
    {
        Host.Frame(0.5f);
        stick.Button_D();
        Assert.Equal((1f, -0.25f), (hero.transform.position.x, hero.transform.position.y));
        Assert.Equal("run", stick.Mc0_1.state);
        // The expected body yaw is -45 - 180, wrapped by +360 to 135, because eulerAngles reports
        // angles from 0 up to 360.
        Assert.Equal(-45 - 180 + 360, hero.transform.Find("Body1").eulerAngles.y, 3);
        for (int i = 0; i < 10; i++) stick.Button_A();
        Assert.Equal(3, Host.FindAll("Trail").Count);
        stick.Button_W();
        Assert.Equal(1f, hero.transform.position.z, 3);
        stick.Button_K();
        Assert.Equal("Dun", stick.Mc0_1.state);

        stick.Button_J();
        // Pressing J is expected to set the jump flag JumpJT and to clear the landing count
        // JumpCc. The jump button stays inactive until 0.5 s have passed.
        Assert.Equal(1, YaoGan00.JumpJT);
        Assert.Equal(0, JumpJC.JumpCc);
        Assert.False(GameObject.Find("Jump_0").GetComponent<ETCButton>().activated);
        Host.Run(0.5f);
        Assert.True(GameObject.Find("Jump_0").GetComponent<ETCButton>().activated);
        var jump = Add<newJump>("Mc/Mc0/Jumper");
        (jump.cc, jump.anim, jump.anim2) = (hero.GetComponent<CharacterController>(), stick.Mc0_1, stick.Mc0_2);
        Host.Frame();
        Assert.Equal("Jump", stick.Mc0_2.state);
        // Setting isGrounded by hand stands for a landing; one frame later the jump flag is back
        // to 0.
        jump.cc.isGrounded = true;
        Host.Frame();
        Assert.Equal(0, YaoGan00.JumpJT);

        Add<NPC90_0>("NPC");
        stick.UPDOWN_90();
        Assert.Equal((-90f, true, "90"), (YaoGan00.JiaoD, stick.CJ90_0.activeSelf, stick.An1.state));
        // A second press in the -90 view keeps JiaoD at -90 rather than turning further.
        stick.UPDOWN_90();
        Assert.Equal(-90f, YaoGan00.JiaoD);
        var z = hero.transform.position;
        stick.Button_W();
        // In the -90 view, W is expected to leave the hero where it is.
        Assert.Equal(z, hero.transform.position);
        Host.Frame();
        Assert.Equal(270, GameObject.Find("NPC").transform.eulerAngles.y, 3);
        Host.PressKey(KeyCode.Q);
        stick.Update222();
        Assert.Equal((-45f, false, "-90"), (YaoGan00.JiaoD, stick.CJ90_0.activeSelf, stick.An1.state));
        stick.UPDOWN_0();
        Assert.Equal((0f, true, "0"), (YaoGan00.JiaoD, stick.CJ90_0.activeSelf, stick.An1.state));

        // The knob stays on its radius, a key acts once a frame, a release after the timeout ends the drag.
        Host.Frame();
        stick.Ping = 1;
        stick.LongPress(true);
        Host.SetMouse(new Vector3(200, 100, 0));
        Host.PressKey(KeyCode.E);
        stick.Update222();
        // The mouse is 100 units from the base, but the knob stops 60 units away at (160, 100),
        // which shows a knob radius of 60. The E key in this frame takes JiaoD from 0 to -45.
        Assert.Equal(("(160.0, 100.0, 0.0)", -45f), (stick.transform.position.ToString(), YaoGan00.JiaoD));
        Host.SetMouse(new Vector3(200, 200, 0));
        Host.Run(1.1f);
        var x = hero.transform.position;
        stick.Update222();
        // The mouse at (200, 200) lies on the diagonal, 141.4 from the base. Clamped to 60, each
        // axis gets 60 / 1.414 ≈ 42.4, so the knob sits at (142.4, 142.4).
        Assert.Equal("(142.4, 142.4, 0.0)", stick.transform.position.ToString());
        Assert.NotEqual(x, hero.transform.position);
        stick.LongPress(false);
        // Releasing the press is expected to put the knob back on its base at (100, 100).
        Assert.Equal("(100.0, 100.0, 0.0)", stick.transform.position.ToString());
    }

    // The camera stays in its box, a landing resets the jump count, a fall puts the hero back.
    [Fact]
    public void LandsAndFollowsWithTheCamera()
    {
        var jc = Add<JumpJC>("Mc/Mc0/Feet");
        (jc.Mc00, jc.Mc0, jc.Camera, jc.QIQ0, jc.QIQ1) = (hero, hero, Make("Cam"), Make("Land"), Make("Pick"));
        hero.transform.position = new Vector3(10, 0, 0);
        jc.Camera.transform.position = new Vector3(20, 5, -20);
        Host.Frame();
        // With the hero at (10, 0, 0), a single frame is expected to move the camera from (20, 5,
        // -20) to (17.5, 3, -15.5).
        Assert.Equal("(17.5, 3.0, -15.5)", jc.Camera.transform.position.ToString());
        JumpJC.JumpCc = 0;
        var ground = Tagged("Ground", "Untagged");
        Touch(jc.gameObject, ground);
        Assert.Equal(1, JumpJC.JumpCc);
        Touch(jc.gameObject, ground);
        // After two ground touches, two objects named Land exist, and the second one has scale 2
        // on x.
        Assert.Equal(2, Host.FindAll("Land").Count);
        Assert.Equal(2, Host.FindAll("Land")[1].transform.localScale.x);
        JumpJC.QIQ1_JH = 1;
        Host.Frame();
        Assert.Equal(2, Host.FindAll("Pick").Count);
        hero.transform.position = new Vector3(4, -11, 0);
        Host.Frame();
        // A hero below y -11 is expected to be put back at (-3, 0, 3), with the
        // CharacterController on and the CapsuleCollider off.
        Assert.Equal("(-3.0, 0.0, 3.0)", hero.transform.position.ToString());
        Assert.True(hero.GetComponent<CharacterController>().enabled);
        Assert.False(hero.GetComponent<CapsuleCollider>().enabled);

        var cam = jc.Camera.transform.position;
        YaoGan00.JiaoD = -90;
        jc.DD();
        // JiaoD is set before each of the three calls. The camera steps expected are +0.02 on z at
        // -90, +0.02 on y at 0 and -0.01 on x at -45, each compared to four decimals.
        Assert.Equal(cam.z + 0.02f, jc.Camera.transform.position.z, 4);
        YaoGan00.JiaoD = 0;
        jc.WW();
        Assert.Equal(cam.y + 0.02f, jc.Camera.transform.position.y, 4);
        YaoGan00.JiaoD = -45;
        jc.AA();
        Assert.Equal(cam.x - 0.01f, jc.Camera.transform.position.x, 4);
    }

    // A WuTi touch while jumping snaps the hero to it along the axis the view hides.
    [Fact]
    public void SnapsInTheVerticalViews()
    {
        var wuti = Tagged("Box", "WuTi");
        wuti.transform.position = new Vector3(5, 2, 7);
        YaoGan00.JumpJT = 1;
        // The box is at (5, 2, 7). At -45 the hero stays at the origin. At -90 it takes the box's
        // x of 5. At 0 it also takes the box's z of 7 and keeps x at 5. The box's y of 2 is taken
        // in none of the three views.
        foreach (var (view, at) in new[] { (-45f, "(0.0, 0.0, 0.0)"), (-90f, "(5.0, 0.0, 0.0)"), (0f, "(5.0, 0.0, 7.0)") })
        {
            YaoGan00.JiaoD = view;
            Touch(hero, wuti);
            Assert.Equal(at, hero.transform.position.ToString());
        }
        Assert.True(hero.GetComponent<CharacterController>().enabled);
    }

    /// <summary>
    /// Item table: a WuP header, then one row per item holding #index, the name shown, the key that
    /// picked objects carry before their #, and the description. A quest names items by #index.
    /// </summary>
    const string Items = "WuP\n#1,Old book,TonHGS_Book,An old book,\n#2,Red apple,Apple,A red apple,\n#3,New book,TonHGS_Book2,A new book,\n";

    void PickUp(string item)
    {
        // Touching an object tagged WuP_JH and then pressing U is the pickup path that the tests
        // below repeat.
        Touch(hero, Tagged(item, "WuP_JH"));
        stick.Button_U();
    }

    // Items picked up with U fill the bag and its slots; a slot shows its item.
    [Fact]
    public void PicksUpItems()
    {
        Make("BaoCun/WuPText").GetComponent<Text>().text = Items;
        YaoGan00.JiaoD = 0;
        Host.Frame();
        Assert.False(GameObject.Find("WP_0"));
        // The slot container has 16 slots plus one other child, hence the -1.
        Assert.Equal(16, Make("CaoZ_0/WP_K/WP_Kuan").transform.Cast<Transform>().Count() - 1);
        Touch(hero, Tagged("Apple#1", "WuP_JH"));
        Assert.True(GameObject.Find("CaoZ_0/Button_U"));
        hero.SendMessage("OnTriggerExit", Make("Apple#1").GetComponent<Collider>());
        Assert.False(GameObject.Find("CaoZ_0/Button_U"));
        stick.Button_U();
        // U pressed after leaving the trigger must not pick the apple up.
        Assert.True(GameObject.Find("Apple#1"));

        PickUp("Apple#1");
        PickUp("Apple#2");
        PickUp("TonHGS_Book#1");
        // Apple#1 and Apple#2 share the key Apple and merge into one row with count 2. BeiBao_Nub
        // holds the number of rows, not the number of items.
        Assert.Equal("BeiBao\n&1,Apple,2\n&2,TonHGS_Book,1\n", Text("BaoCun/BeiBao"));
        Assert.Equal("2", Text("BaoCun/BeiBao/BeiBao_Nub"));
        Assert.False(GameObject.Find("Apple#1"));
        Assert.False(GameObject.Find("CaoZ_0/Button_U"));
        Assert.Equal(("Old book", "An old book", "WuP/TonHGS_Book", "WP_K20"), (Text("WP_K2/NameText"), Text("WP_K2/NRText"), GameObject.Find("WP_K_3png").GetComponent<Image>().sprite.name, State("CaoZ_0/WP_K2")));
        // WP_3 has no item, so its text is empty and it shows the LiHui/Wu sprite.
        Assert.Equal(("2", "Apple", "TonHGS_Book", ""), (Text("WP_1/B1"), Text("WP_1/C1"), Text("WP_2/C1"), Text("WP_3/C1")));
        Assert.Equal("LiHui/Wu", GameObject.Find("WP_3/WP_PNG").GetComponent<Image>().sprite.name);
        // HuoQu_WP holds the scene, then the picked object names, newest first, each followed by a
        // comma.
        Assert.Equal("Game1-1&TonHGS_Book#1,Apple#2,Apple#1,", Text("HuoQu_WP"));

        Make("CaoZ_0/WP_K/WP_Kuan").transform.Find("WP_3").GetComponent<WP_An0>().Button_WP0();
        // Pressing an empty slot is expected to leave the detail animator with no state.
        Assert.Equal("", Make("CaoZ_0/WP_K/WP_NR").GetComponent<Animator>().state);
        Make("CaoZ_0/WP_K/WP_Kuan").transform.Find("WP_1").GetComponent<WP_An0>().Button_WP0();
        Assert.Equal("RW_NR00", State("WP_K/WP_NR"));
        Host.Run(0.5f);
        // The details of the slot's item appear only after the 0.5 s that follow RW_NR00.
        Assert.Equal(("A red apple", "Red apple", "WuP/Apple"), (Text("WP_NR/WP_NRText"), Text("WP_NR/WP_NRTextn"), GameObject.Find("WP_NR/WP_PNG").GetComponent<Image>().sprite.name));

        // Removing one apple takes the count from 2 to 1 and keeps the row.
        WP_C.WP_CC("Apple");
        Assert.Equal("1", Text("WP_1/B1"));
        stick.Button_WP();
        Assert.Equal(("WP_K1", "Game_An10", "RW_NR1"), (State("CaoZ_0/WP_K"), State("WP_K/Button_WP"), State("WP_K/WP_NR")));
        stick.Button_WPX();
        Assert.Equal(("WP_K-1", "Game_An-10", "RW_NR-1"), (State("CaoZ_0/WP_K"), State("WP_K/Button_WP"), State("WP_K/WP_NR")));
        stick.Button_WPX2();
        Assert.Equal("WP_K-20", State("CaoZ_0/WP_K2"));
    }

    // The bag text after add, add again, and removes of a middle, the first and the last entry.
    [Fact]
    public void KeepsTheBagText()
    {
        Host.Frame();
        foreach (var n in new[] { "Apple", "Pear", "Plum", "Apple" }) WP_C.WP_HD(n);
        // A repeated name raises the count of its row, and rows keep the order in which they were
        // first added.
        Assert.Equal("BeiBao\n&1,Apple,2\n&2,Pear,1\n&3,Plum,1\n", Text("BaoCun/BeiBao"));
        WP_C.WP_CC("Apple");
        WP_C.WP_CC("Pear");
        // Removing the only Pear deletes its row, and Plum moves up from &3 to &2.
        Assert.Equal("BeiBao\n&1,Apple,1\n&2,Plum,1\n", Text("BaoCun/BeiBao"));
        WP_C.WP_HD("Fig");
        WP_C.WP_CC("Apple");
        Assert.Equal("BeiBao\n&1,Plum,1\n&2,Fig,1\n", Text("BaoCun/BeiBao"));
        WP_C.WP_CC("Fig");
        WP_C.WP_CC("Kiwi");
        // Removing Fig, the last row, and then the absent Kiwi leaves only Plum; slot 2 is
        // expected to clear as the bag shrinks.
        Assert.Equal(("BeiBao\n&1,Plum,1\n", "1"), (Text("BaoCun/BeiBao"), Text("BaoCun/BeiBao/BeiBao_Nub")));
        Assert.Equal(("Plum", ""), (Text("WP_1/C1"), Text("WP_2/C1")));

        // Names inside other names, counts and indices of two digits.
        foreach (var n in new[] { "Apple2", "PineApple", "Apple", "Apple" }) WP_C.WP_HD(n);
        // Apple must match its own row only, not Apple2 or PineApple, whose names contain it.
        Assert.Equal("BeiBao\n&1,Plum,1\n&2,Apple2,1\n&3,PineApple,1\n&4,Apple,2\n", Text("BaoCun/BeiBao"));
        for (int i = 5; i <= 11; i++) WP_C.WP_HD("F" + i);
        for (int i = 0; i < 9; i++) WP_C.WP_HD("Apple");
        WP_C.WP_CC("Apple");
        WP_C.WP_CC("F10");
        // F5 to F11 take &5 to &11. Nine more Apples raise the count from 2 to 11, and one removal
        // brings it to 10. Removing F10 renumbers F11 to &10. Counts and indices of two digits
        // must not be confused with &1 or with a count of 1.
        Assert.EndsWith("&3,PineApple,1\n&4,Apple,10\n&5,F5,1\n&6,F6,1\n&7,F7,1\n&8,F8,1\n&9,F9,1\n&10,F11,1\n", Text("BaoCun/BeiBao"));
        Assert.Equal("10", Text("BaoCun/BeiBao/BeiBao_Nub"));
    }

    // A quest trigger fills the panel, pickups count up, the finished quest gives its reward.
    [Fact]
    public void FinishesAQuest()
    {
        Make("BaoCun/WuPText").GetComponent<Text>().text = Items;
        // The quest row lists its items as #index&count pairs. #2&2 asks for two of item #2, the
        // red apple, and #1&1 asks for one of item #1, the old book, which become the panel rows
        // RW_1 and RW_2. NPC1 gives the portrait LiHui/NPC1.
        Make("BaoCun/RWText").GetComponent<Text>().text = "RW\n1~1,NPC1,Bring two apples and a book,收集,2,#2&2#1&1/n";
        Make("CuanS/Game1-2", false);
        Make("XiaoHM^#1");
        YaoGan00.JiaoD = -90;
        Host.Frame();
        var quest = Tagged("ChuFa/1~1", "RW_JH");
        Touch(hero, quest);
        hero.SendMessage("OnTriggerExit", quest.GetComponent<Collider>());
        Assert.Equal(("Bring two apples and a book", "LiHui/NPC1", "Game_An1"), (Text("RW_Kuan/NRText"), GameObject.Find("RW_01_png").GetComponent<Image>().sprite.name, State("RW_K/Button_RW")));
        Assert.Equal(("Red apple", "0/2", "Apple", "Old book", "0/1", "TonHGS_Book", ""), (Text("RW_1/A1"), Text("RW_1/B1"), Text("RW_1/C1"), Text("RW_2/A1"), Text("RW_2/B1"), Text("RW_2/C1"), Text("RW_3/C1")));
        PickUp("Apple#1");
        Assert.Equal("1/2", Text("RW_1/B1"));
        PickUp("TonHGS_Book#1");
        // With one apple still missing, the quest is not yet recorded in Old_RW.
        Assert.Equal("", Text("BaoCun/Old_RW"));
        PickUp("Apple#2");
        Assert.Equal(("2/2", "1/1", "1~1,"), (Text("RW_1/B1"), Text("RW_2/B1"), Text("BaoCun/Old_RW")));
        Assert.True(GameObject.Find("CuanS/Game1-2"));
        Assert.Equal("JQTextJH", GameObject.Find("ChuFa/3^#1").tag);
        Assert.Equal("RW_JH", GameObject.Find("ChuFa/1~2").tag);
        // Finishing the quest is expected to show the Game1-2 portal and to retag ChuFa/3^#1 and
        // ChuFa/1~2. An object named XiaoHM2^#1 is then expected to exist.
        Assert.True(GameObject.Find("XiaoHM2^#1"));
        RW_C.RW_JC();
        // Checking again after the reward must not create a second 3^#1.
        Assert.Single(Host.FindAll("3^#1"));
        stick.Button_RW();
        Assert.Equal(("RW_K1", "Game_An-1"), (State("CaoZ_0/RW_K"), State("RW_K/Button_RW")));
        stick.Button_RWX();
        Assert.Equal("RW_K-1", State("CaoZ_0/RW_K"));
    }

    DuiHuaK Script(string lines)
    {
        // The rows are written with semicolons and turned into lines under a JQ header. The frame
        // lets the scripts start before the DuiHuaK component is handed back.
        Make("BaoCun/JuQText").GetComponent<Text>().text = "JQ\n" + lines.Replace(";", "\n");
        Host.Frame();
        return Make("DuiHua/DuiHuaK").GetComponent<DuiHuaK>();
    }

    // A talk reached by U at an NPC: speakers, portraits, typing, clicks, a choice; then a
    // story trigger.
    [Fact]
    public void TalksWithChoices()
    {
        Make("BaoCun/BeiBao").GetComponent<Text>().text = "BeiBao\n&1,TonHGS_Book,1\n";
        Make("BaoCun/BeiBao/BeiBao_Nub").GetComponent<Text>().text = "1";
        // Row fields: key, left speaker as name@portrait@expression@state, right speaker, 1 or 2
        // for the side that speaks, text, choices as count&labels, and background. A speaker slot
        // written 空 shows LiHui/Wu in state Chu-1.
        var dk = Script("1^#9,Lin@Lin@smile@Chu1,空,1,Hello there,,Bg;1^#10,空,Xiao@Xiao@sad@Chu-1,2,Who are you,,Wu;" +
            "1^#11,主角@MC@smile@Chu1,空,1,Pick one,2&Stay&Go,Wu;1^=11&1#1,空,空,1,Bye,完,Wu;3^#1,空,空,1,Look,完,Wu");
        Touch(hero, Tagged("1^#9", "NPC"));
        stick.Button_U();
        Assert.Equal(("DHRu1", "Lin", "Hello there", "Chu1", "Chu-1"), (State("DuiHua"), Text("DuiHuaK/Name"), Text("DuiHuaK/DHText"), State("DuiHua/LIH1"), State("DuiHua/LIH2")));
        Assert.Equal(("LiHui/Lin", "LiHui/smile", "LiHui/Wu", "LiHui/Bg"), (Make("DuiHua/LIH1").GetComponent<Image>().sprite.name, Make("DuiHua/LIH1/LIH1-1").GetComponent<Image>().sprite.name, Make("DuiHua/LIH2").GetComponent<Image>().sprite.name, Make("DuiHua/TuPan").GetComponent<Image>().sprite.name));
        // While side 1 speaks, the right portrait is dimmed to 0.6. On the next row, side 2 speaks
        // and the dimming swaps sides.
        Assert.Equal(0.6f, Make("DuiHua/LIH2").GetComponent<Image>().color.r);
        Host.Run(0.36f);
        // 0.36 s into typing, only "Hel" has been typed.
        Assert.Equal("Hel", Text("DuiHuaK/DHText-1"));
        dk.DHNext();
        // Each row takes two clicks: the first finishes the typing and the second moves to the
        // next row.
        Assert.Equal("Hello there", Text("DuiHuaK/DHText-1"));
        dk.DHNext();
        Assert.Equal(("1^#10", "Xiao", 1f, 0.6f), (Text("DuiHua"), Text("DuiHuaK/Name"), Make("DuiHua/LIH2").GetComponent<Image>().color.r, Make("DuiHua/LIH1").GetComponent<Image>().color.r));
        dk.DHNext();
        Assert.Equal("1^#10", Text("DuiHua"));
        dk.DHNext();
        // The 主角 speaker shows the hero's name Lin and portraits built from WeMan, the side stored
        // in MC_Name_An.
        Assert.Equal(("Lin", "LiHui/WeMan", "LiHui/WeMan_smile"), (Text("DuiHuaK/Name"), Make("DuiHua/LIH1").GetComponent<Image>().sprite.name, Make("DuiHua/LIH1/LIH1-1").GetComponent<Image>().sprite.name));
        Assert.Equal(("Stay", "Go"), (Make("DuiHua/DuiHuaK").transform.Find("Button_D1").GetComponentInChildren<Text>().text, Make("DuiHua/DuiHuaK").transform.Find("Button_D2").GetComponentInChildren<Text>().text));
        Assert.Equal((630f, 900f), (GameObject.Find("DuiHuaK/Button_D1").transform.position.y, GameObject.Find("DuiHuaK/Button_D2").transform.position.y));
        // A click on a row that offers choices does not advance it.
        dk.DHNext();
        Assert.Equal("1^#11", Text("DuiHua"));
        GameObject.Find("DuiHuaK/Button_D1").GetComponent<DUIHUAKXX>().DuiHuaXuanX();
        // Choice 1 on row 11 leads to the row keyed 1^=11&1#1, which XuanX_Old records. Its 完
        // closes the talk (DHRu-1), and TonHGS_Book in the bag becomes TonHGS_Book2.
        Assert.Equal(("1^=11&1#1", "Bye", "DHRu-1", "1^=11&1#1,"), (Text("DuiHua"), Text("DuiHuaK/DHText"), State("DuiHua"), Text("BaoCun/XuanX_Old")));
        Assert.Equal("BeiBao\n&1,TonHGS_Book2,1\n", Text("BaoCun/BeiBao"));
        Host.Frame();
        Assert.False(GameObject.Find("DuiHuaK/Button_D2"));

        var story = Tagged("ChuFa/3^#1", "JQTextJH");
        Touch(hero, story);
        // A JQTextJH trigger starts its row on touch, with no U press. It is recorded in HuoQu_JQ
        // and then hidden.
        Assert.Equal(("Look", "Game1-1&3^#1,"), (Text("DuiHuaK/DHText"), Text("HuoQu_JQ")));
        Assert.False(story.activeSelf);
    }

    void Portal(string name)
    {
        Touch(hero, GameObject.Find(name));
        stick.Button_U();
        Host.Frame();
    }
    // The scene's own objects, as its file holds them, and its loader's step two (NewCJ):
    // Game1-2 has the portal back Game1-1-1 at x 3, the item Apple#1 and the story trigger 5^#1;
    // Game1-1 and Game1-1-1 have the portal Game1-2 at x 7 and the hidden Game1-3.
    void Arrive(string scene)
    {
        // Each scene gets its own ShadowProjector, checked after the last return.
        Add<ShadowProjector>("TouYin");
        if (scene == "Game1-2")
        {
            Tagged("CuanS/Game1-1-1", "CuanS").transform.position = new Vector3(3, 0, 0);
            Tagged("Apple#1", "WuP_JH");
            Tagged("ChuFa/5^#1", "JQTextJH");
        }
        else
        {
            Tagged("CuanS/Game1-2", "CuanS").transform.position = new Vector3(7, 0, 0);
            Make("CuanS/Game1-3", false);
        }
        // Only the scenes reached through a portal get the NewCJ loader.
        if (scene != "Game1-1") Add<NewCJ>("Load");
        Host.Frame();
    }

    // Through portals Game1-1 → Game1-2 → Game1-1-1 → Game1-2; each load leaves only what
    // BaoCun keeps, the hero comes out at the portal back, and what was taken or seen in Game1-2
    // stays hidden.
    [Fact]
    public void PortalsAndSceneReturn()
    {
        Make("BaoCun/WuPText").GetComponent<Text>().text = Items;
        Make("Canvas/HeiBu").SetActive(false);
        Script("5^#1,空,空,1,Here,完,Wu");
        Arrive("Game1-1");
        var old = new[] { Make("CuanS"), Make("TouYin"), Make("ChuFa") };
        Portal("Game1-2");
        // Leaving through the portal starts the HeiBu01 fade and records Game1-1-1 in Old_CJ. The
        // old scene's objects are destroyed by the load.
        Assert.Equal(("Game1-2", "Game1-1-1,", "HeiBu01"), (SceneManager.GetActiveScene().name, Text("BaoCun/Old_CJ"), State("Canvas/HeiBu")));
        Assert.False(old[0] || old[1] || old[2]);
        Arrive("Game1-2");
        // The hero comes out at the back portal's x of 3, and the fade-in HeiBu02 plays.
        Assert.Equal("(3.0, 0.0, 0.0)", hero.transform.position.ToString());
        Assert.Equal(("HeiBu02", "Lin,WeMan"), (State("Canvas/HeiBu"), Text("MC_Name_An")));
        YaoGan00.JiaoD = 0;
        PickUp("Apple#1");
        Touch(hero, Make("ChuFa/5^#1"));

        // With quest 1~2 recorded as finished, arriving in Game1-1-1 is expected to show the
        // hidden Game1-3 portal.
        Make("BaoCun/Old_RW").GetComponent<Text>().text = "1~2,";
        Portal("Game1-1-1");
        Arrive("Game1-1-1");
        Assert.Equal(("Game1-2,Game1-1-1,", "(7.0, 0.0, 0.0)"), (Text("BaoCun/Old_CJ"), hero.transform.position.ToString()));
        Assert.True(GameObject.Find("CuanS/Game1-3"));
        Portal("Game1-2");
        Arrive("Game1-2");
        Assert.Equal("(3.0, 0.0, 0.0)", hero.transform.position.ToString());
        // On the return to Game1-2, the apple taken and the trigger seen earlier stay hidden, and
        // their records keep the scene name Game1-2.
        Assert.False(Make("Apple#1").activeSelf);
        Assert.False(Make("ChuFa/5^#1").activeSelf);
        Assert.Equal(("BeiBao\n&1,Apple,1\n", "Game1-2&Apple#1,", "Game1-2&5^#1,"), (Text("BaoCun/BeiBao"), Text("HuoQu_WP"), Text("HuoQu_JQ")));
        // After arrival, NewCJ is expected to be empty, Button_U hidden and the shadow projector
        // enabled.
        Assert.Equal(("", false, true), (Camera0FX.NewCJ, Make("CaoZ_0/Button_U").activeSelf, Make("TouYin").GetComponent<ShadowProjector>().enabled));
    }

    // "结" ends the story and loads StarUI, where the title book plays the ending.
    [Fact]
    public void Endings()
    {
        var dk = Script("19^#1,空,空,1,Go,,Wu;19^#2,空,空,1,The end,结,Wu;J1^#1,空,空,1,Ending one,完,Wu;J5^#1,空,空,1,Ending five,完,Wu");
        var (key, said) = (Make("DuiHua").GetComponent<Text>(), Make("DuiHua/DuiHuaK/DHText").GetComponent<Text>());
        // The talk is started directly at 19^#1 instead of through an NPC.
        Camera0FX.DuiH("19^#1");
        dk.DHNext();
        dk.DHNext();
        // The 结 row sets DuiHuaK.End to 1 and closes the talk; the next frame loads StarUI.
        Assert.Equal((1f, "DHRu-1"), (DuiHuaK.End, State("DuiHua")));
        Host.Frame();
        Assert.Equal("StarUI", SceneManager.GetActiveScene().name);
        Assert.False(GameObject.Find("Mc") || GameObject.Find("CaoZ_0") || GameObject.Find("HeiBJ"));
        // These four objects are expected to survive into StarUI, while the game objects checked
        // above do not.
        var kept = new[] { "DuiHua", "Canvas", "BaoCun", "MC_Name_An" }.Select(GameObject.Find).ToArray();
        Assert.All(kept, g => Assert.True(g));
        // StarUI's own objects: the book and its Canvas with HeiBu0.
        Add<Animator>("Start_Book");
        new GameObject("HeiBu0").transform.SetParent(new GameObject("Canvas").transform);
        Add<Start_Book>("Book");
        Host.Frame();
        Assert.Equal("Start_Book_Play0", State("Start_Book"));
        Host.Run(1.5f);
        // 1.5 s after the book starts, ending J5 is shown, End is back at 0 and the kept objects
        // are destroyed.
        Assert.Equal(("J5^#1", "Ending five", 0f), (key.text, said.text, DuiHuaK.End));
        Assert.False(kept[0] || kept[1] || kept[2] || kept[3]);
    }

    // The ending that JieJu picks from the last key and the choices made.
    [Fact]
    public void EndingChoice()
    {
        Script("J1^#1,空,空,1,a,,Wu;J2^#1,空,空,1,b,,Wu;J3^#1,空,空,1,c,,Wu;J4^#1,空,空,1,d,,Wu;J5^#1,空,空,1,e,,Wu");
        Make("Canvas/HeiBu0");
        var book = Add<Start_Book>("Book");
        // Each case gives the last talk key, the recorded choices and the ending expected. For
        // 19^#4, choice 2 on row 11 gives J1 and choice 1 gives J5. For the 24^=11 keys, the
        // choice number and the line number together give J4, J3 or J4.
        foreach (var (key, old, end) in new[] { ("19^#4", "1^=11&2#1,", "J1"), ("19^#4", "1^=11&1#1,", "J5"), ("20^#2", "", "J3"), ("21^#1", "", "J2"),
            ("24^=11&1#5", "", "J4"), ("24^=11&2#9", "", "J3"), ("24^=11&3#5", "", "J4") })
        {
            (Make("DuiHua").GetComponent<Text>().text, Make("BaoCun/XuanX_Old").GetComponent<Text>().text) = (key, old);
            // HeiBu0 is switched back on before each call so that every round starts from the same
            // state.
            Make("Canvas/HeiBu0").SetActive(true);
            book.JieJu();
            Assert.Equal(end + "^#1", Text("DuiHua"));
        }
    }

    // A Player in the trigger plays the animation once, again after 1.55 s, or with the
    // monologue 5-6.
    [Fact]
    public void TriggerAnimations()
    {
        Script("5-6^#1,空,空,1,So quiet,完,Wu");
        var once = Add<MDCHUX>("Once");
        (once.Mine, once.DH_Name, once.XS) = ("Door", "Open", 0);
        Add<Animator>("Once/Door");
        var again = Add<MDCHUX>("Again");
        (again.Mine, again.DH_Name, again.XS) = ("Lamp", "Blink", 1);
        var lamp = Add<Animator>("Again/Lamp");
        var talk = Add<MDCHUX>("Talk");
        (talk.Mine, talk.DH_Name, talk.XS) = ("Sign", "Shine", 3);
        Add<Animator>("Talk/Sign");
        Host.Frame();
        Touch(Make("Once"), hero, "OnTriggerStay");
        Touch(Make("Again"), hero, "OnTriggerStay");
        Touch(Make("Talk"), Tagged("Cat", "Untagged"), "OnTriggerStay");
        // XS 0 and XS 1 play their animation when the hero stays in the trigger. XS 3 ignores an
        // untagged cat.
        Assert.Equal(("Open", "Blink", ""), (State("Once/Door"), lamp.state, State("Talk/Sign")));
        Host.Frame();
        // A once-only trigger has removed its component by the next frame.
        Assert.Null(Make("Once").GetComponent<MDCHUX>());
        lamp.Play("Idle");
        Touch(Make("Again"), hero, "OnTriggerStay");
        // Inside 1.55 s, the XS 1 trigger does not replay; after 1.56 s it does.
        Assert.Equal("Idle", lamp.state);
        Host.Run(1.56f);
        Touch(Make("Again"), hero, "OnTriggerStay");
        Assert.Equal("Blink", lamp.state);
        Touch(Make("Talk"), hero, "OnTriggerStay");
        // For XS 3, the hero plays the animation and opens the monologue 5-6^#1.
        Assert.Equal(("Shine", "5-6^#1", "So quiet"), (State("Talk/Sign"), Text("DuiHua"), Text("DuiHuaK/DHText")));
        DuBai_dh.DH1("1-2");
        // The script has no 1-2 row, and the key is expected to stay at 5-6^#1.
        Assert.Equal("5-6^#1", Text("DuiHua"));
    }

    // An untagged object inside the shadow zone receives shadows until it leaves.
    [Fact]
    public void Shadows()
    {
        var zone = Add<TouYinN>("ShadowZone");
        var rock = Tagged("Props/Rock", "Untagged");
        Touch(zone.gameObject, rock);
        Touch(zone.gameObject, hero);
        Assert.NotNull(rock.GetComponent<ShadowReceiver>());
        // The untagged rock gains a ShadowReceiver and the hero does not.
        Assert.Null(hero.GetComponent<ShadowReceiver>());
        Touch(zone.gameObject, rock, "OnTriggerExit");
        Host.Frame();
        // The receiver is gone only after a frame has passed since the exit.
        Assert.Null(rock.GetComponent<ShadowReceiver>());
    }
}
