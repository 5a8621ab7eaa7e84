// The host's part shared by the tests: a fresh engine and fresh game statics for each test,
// scene objects made by path, and the puzzle level and map that several tests run on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    protected Scene(string scene = "")
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset(scene);
        // The game's statics start as they were when the game loaded.
        foreach (var (f, v) in initial) f.SetValue(null, v);
    }
    static readonly List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>();
    static Scene()
    {
        foreach (var t in typeof(XuanZ).Assembly.GetTypes())
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, f.GetValue(null)));
    }

    // The object at path, made with its missing parents (anew once a load has destroyed it);
    // inactive when active is false.
    protected GameObject Make(string path, bool active = true)
    {
        if (made.TryGetValue(path, out var g) && g) return g;
        int i = path.LastIndexOf('/');
        g = new GameObject(path.Substring(i + 1));
        if (i > 0) g.transform.SetParent(Make(path.Substring(0, i)).transform);
        g.SetActive(active);
        return made[path] = g;
    }
    protected T Add<T>(string path, bool active = true) where T : Component, new() => Make(path, active).AddComponent<T>();
    protected Text Txt(string path, string text = "", bool active = true)
    {
        var t = Add<Text>(path, active);
        t.text = text;
        return t;
    }
    protected GameObject Tagged(string path, string tag)
    {
        var g = Make(path);
        g.tag = tag;
        g.AddComponent<Collider>();
        return g;
    }
    protected static void Touch(GameObject receiver, GameObject other, string message = "OnTriggerEnter") =>
        receiver.SendMessage(message, other.GetComponent<Collider>());
    protected static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
    protected static string State(string path) => GameObject.Find(path).GetComponent<Animator>().state;

    // A level DT with blocks X1, X2, Y1, Q_1, the floors and the pen MC, and its Canvas controls.
    protected XuanZ Level()
    {
        Make("GQ");
        foreach (var n in new[] { "DT/X1", "DT/X2", "DT/Y1", "DT/Q_1" }) Add<Rigidbody>(n);
        foreach (var n in new[] { "360", "270", "180", "90" }) Make("DT/Cube" + n + "/XiaF", false);
        Add<CharacterController>("DT/MC", false);
        Add<Animator>("DT/MC/MCC");
        Add<SpriteRenderer>("DT/MC/MCC");
        var xz = Add<XuanZ>("DT");
        xz.MC = Make("DT/MC");
        Add<TCGN>("Canvas");
        Txt("Canvas/XZ_Xin1", "4", false);
        Txt("Canvas/XZ_Xin2", "2", false);
        Txt("Canvas/XZ_Xin3", "1", false);
        Txt("Canvas/XZNub", "0", false);
        foreach (var n in new[] { "Zuo", "You", "Zu180", "Button_TC" }) Make("Canvas/" + n, false);
        foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3" }) Make("Canvas/" + n + "/Kuan", false);
        Add<Animator>("Canvas/JiaButton", false);
        Txt("Canvas/Button_TB/TB_Text").gameObject.transform.parent.gameObject.SetActive(false);
        Add<ETCButton>("Canvas/Button jump");
        Add<Animator>("Canvas/HM");
        Txt("Canvas/HM/DFNub");
        foreach (var n in new[] { "XIN-1", "XIN-2", "XIN-3" }) Make("Canvas/HM/DFNub/" + n, false);
        Txt("BaoC_XX");
        return xz;
    }

    // A map CJGQ-0 with hidden nodes 1-1 … 1-n (each with GQUI stars), the avatar CJ/ZMC and
    // the level camera.
    protected ChuP_JC Map(int n)
    {
        var map = Make("CJGQ-0");
        for (int i = 1; i <= n; i++)
        {
            var node = Tagged("CJGQ-0/1-" + i, "AN_Play");
            node.SetActive(false);
            node.transform.position = new Vector3(i * 2, 0, 0);
            node.AddComponent<Animator>();
            Add<Animator>("CJGQ-0/1-" + i + "/GQUI").gameObject.AddComponent<GQUI_DH>();
            foreach (var x in new[] { "XIN-1", "XIN-2", "XIN-3" }) Make("CJGQ-0/1-" + i + "/GQUI/" + x, false);
        }
        map.AddComponent<GQ_BCXS>();
        var cj = Add<ChuP_JC>("CJ/ZMC");
        cj.SXJ = Make("Game-Camera", false);
        Add<SpriteRenderer>("CJ/ZMC/MCC");
        Txt("Old_SM");
        return cj;
    }
    // The avatar enters node gq and U is pressed.
    protected void StartLevel(ChuP_JC cj, string gq)
    {
        Touch(cj.gameObject, Make("CJGQ-0/" + gq));
        new GameObject("U").AddComponent<buttond_U>().buttonUU();
    }

    // An adventure scene: BaoCun records and data, the dialogue box in the Canvas, the control
    // panels with the 16 bag slots, and the hero Mc/Mc0 with ZheDieT and Camera0FX; the data is
    // set by the test. BaoCun stands on the objects that Game1-1 (and StarUI for MC_Name_An)
    // carries from scene to scene.
    protected GameObject Adventure(string bag = "BeiBao\n", string nub = "0")
    {
        foreach (var n in new[] { "BaoCun/Old_CJ", "BaoCun/Old_RW", "BaoCun/XuanX_Old", "BaoCun/WuPText", "BaoCun/RWText", "BaoCun/HuoQu_WP", "BaoCun/HuoQu_JQ", "BaoCun/JuQText" }) Txt(n);
        made["DuiHua"] = Make("Canvas/DuiHua");
        Txt("BaoCun/BeiBao", bag);
        Txt("BaoCun/BeiBao/BeiBao_Nub", nub);
        Txt("MC_Name_An", "Lin,WeMan");
        foreach (var n in new[] { "DuiHua", "DuiHua/LIH1", "DuiHua/LIH2", "CaoZ_0/RW_K", "CaoZ_0/RW_K/Button_RW", "CaoZ_0/WP_K", "CaoZ_0/WP_K/Button_WP", "CaoZ_0/WP_K/WP_NR", "CaoZ_0/WP_K2", "Canvas/HeiBu" }) Add<Animator>(n);
        foreach (var n in new[] { "DuiHua/LIH1", "DuiHua/LIH2", "DuiHua/LIH1/LIH1-1", "DuiHua/LIH2/LIH2-1", "DuiHua/TuPan", "CaoZ_0/RW_K/RW_Kuan/RW_01/RW_01_png", "CaoZ_0/WP_K/WP_NR/WP_PNG", "CaoZ_0/WP_K2/WP_K_3png" }) Add<Image>(n);
        foreach (var n in new[] { "DuiHua", "DuiHua/DuiHuaK/Name", "DuiHua/DuiHuaK/DHText", "DuiHua/DuiHuaK/DHText-1", "DuiHua/DuiHuaK/Button_D0/Label", "CaoZ_0/RW_K/RW_Kuan/NRText", "CaoZ_0/WP_K/WP_NR/WP_NRText", "CaoZ_0/WP_K/WP_NR/WP_NRTextn", "CaoZ_0/WP_K2/NameText", "CaoZ_0/WP_K2/NRText" }) Txt(n);
        Add<DuiHuaK>("DuiHua/DuiHuaK");
        Add<Button>("DuiHua/DuiHuaK/Button_D0").gameObject.AddComponent<Animator>();
        Add<DUIHUAKXX>("DuiHua/DuiHuaK/Button_D0").enabled = false;
        for (int i = 1; i <= 4; i++)
            foreach (var n in new[] { "A1", "B1", "C1" }) Txt("CaoZ_0/RW_K/RW_Kuan/RW_" + i + "/" + n);
        var slot = Add<Button>("CaoZ_0/WP_K/WP_Kuan/WP_0");
        slot.gameObject.AddComponent<WP_An0>();
        Add<Image>("CaoZ_0/WP_K/WP_Kuan/WP_0/WP_PNG");
        Txt("CaoZ_0/WP_K/WP_Kuan/WP_0/B1");
        Txt("CaoZ_0/WP_K/WP_Kuan/WP_0/C1");
        var bagUi = Add<WP_C>("Bag");
        (bagUi.WuPK_0, bagUi.WP_Kuan) = (slot, Make("CaoZ_0/WP_K/WP_Kuan"));
        Make("CaoZ_0/Button_U", false);
        Add<ETCButton>("CaoZ_0/CZG0/Jump_0");
        Make("ChuFa");
        Make("CuanS");
        var hero = Make("Mc/Mc0");
        hero.tag = "Player";
        hero.AddComponent<CapsuleCollider>();
        hero.AddComponent<CharacterController>();
        hero.AddComponent<ZheDieT>().Mc0 = hero;
        hero.AddComponent<Camera0FX>();
        foreach (var n in new[] { "MC_Name_An", "BaoCun", "Canvas", "Mc", "CaoZ_0", "HeiBJ" }) Add<BaoCun>(n);
        return hero;
    }
}
