// The host's part for one puzzle run of a new player (no saved record): builds a map with level
// node 1-1 and a small level DT, starts the level from the map, turns it once with Q, leaves it
// with Button_TC, and prints the turn count and where the map avatar stands.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static void Main()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset("SM1");

        // The level DT: two blocks, the floors, the pen MC.
        var gq = Make("GQ");
        var dt = Make("DT");
        foreach (var n in new[] { "X1", "Y1" }) Make(n, dt.transform).AddComponent<Rigidbody>();
        foreach (var n in new[] { "Cube360", "Cube270", "Cube180", "Cube90" }) Make("XiaF", Make(n, dt.transform).transform, false);
        var mc = Make("MC", dt.transform, false);
        mc.AddComponent<CharacterController>();
        var mcc = Make("MCC", mc.transform);
        mcc.AddComponent<Animator>();
        mcc.AddComponent<SpriteRenderer>();
        dt.AddComponent<XuanZ>().MC = mc;

        // The Canvas controls.
        var canvas = Make("Canvas");
        var tcgn = canvas.AddComponent<TCGN>();
        foreach (var n in new[] { "XZ_Xin1", "XZ_Xin2", "XZ_Xin3", "XZNub" }) Make(n, canvas.transform, false).AddComponent<Text>().text = "0";
        foreach (var n in new[] { "Zuo", "You", "Zu180", "Button_TC" }) Make(n, canvas.transform, false);
        Make("JiaButton", canvas.transform, false).AddComponent<Animator>();
        Make("TB_Text", Make("Button_TB", canvas.transform, false).transform).AddComponent<Text>();
        Make("Button jump", canvas.transform).AddComponent<ETCButton>();
        Make("HM", canvas.transform).AddComponent<Animator>();
        var buttonU = Make("Button_U", canvas.transform).AddComponent<buttond_U>();
        var record = Make("BaoC_XX");
        record.AddComponent<Text>();
        record.AddComponent<Read_This>();

        // The map: node 1-1 under CJGQ-0 with GQ_BCXS, the avatar CJ/ZMC, the level camera.
        var map = Make("CJGQ-0");
        map.AddComponent<GQ_BCXS>();
        var node = Make("1-1", map.transform);
        node.tag = "AN_Play";
        node.transform.position = new Vector3(2, 0, 0);
        node.AddComponent<Collider>();
        var camera = Make("Game-Camera", null, false);
        var zmc = Make("ZMC", Make("CJ").transform);
        zmc.AddComponent<ChuP_JC>().SXJ = camera;
        Make("MCC", zmc.transform).AddComponent<SpriteRenderer>();

        Host.Frame();
        zmc.SendMessage("OnTriggerEnter", node.GetComponent<Collider>());
        buttonU.buttonUU();
        Host.Run(1.2f);
        Host.PressKey(KeyCode.Q);
        Host.Run(1.2f);
        Console.WriteLine("XZNub " + GameObject.Find("XZNub").GetComponent<Text>().text);

        tcgn.TCGame();
        Host.Run(1.2f);
        Console.WriteLine("CJ/ZMC " + GameObject.Find("CJ/ZMC").transform.position + " GameKS " + ChuP_JC.GameKS);
    }
}
