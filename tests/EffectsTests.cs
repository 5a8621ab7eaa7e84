/*
 * Checks game effect components by building them on scene objects with the Scene helpers, stepping
 * the Host clock with Frame or Run, and then comparing the transforms, colours, material values,
 * animator states, statics and Host log that result. xUnit makes a new instance for each test, so
 * the Scene constructor runs each time: it resets the Host and puts the game's writable statics
 * back. A static set in one test therefore does not reach the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : Scene
{
    // Moving props after known frames.
    [Fact]
    public void MovingProps()
    {
        // Frame(0.25f) and then Run(1.25f, 0.25f) give 1.5 s of simulated time, so a rate of 90
        // per second on z is expected to end at 90 × 1.5 = 135.
        Add<AutoRotary>("Fan").vector = new Vector3(0, 0, 90);
        var spin = Add<SpinY>("Coin");
        spin.rotationSpeed = 90;
        // The coin starts at z = 90 and spins at 90 per second; the expected (0, 135, 90) turns it
        // by 90 × 1.5 = 135 on y and keeps its z of 90.
        spin.transform.rotation = Quaternion.Euler(0, 0, 90);
        // Bounce runs between A at x = 1 and B at x = -1 at speed 1, and is expected at x = 0.5
        // after the 1.5 s.
        var bounce = Add<Bounce>("Ball");
        (bounce.PointA, bounce.PointB, bounce.speed) = (Make("A").transform, Make("B").transform, 1);
        (bounce.PointA.position, bounce.PointB.position) = (new Vector3(1, 0, 0), new Vector3(-1, 0, 0));
        var rule = Add<Rulemovement>("Lift");
        // The checked string carries one decimal, so the lift's end position is pinned only to
        // that precision.
        rule.transform.position = new Vector3(5, 5, 5);
        rule.y_speed = 0.5f;
        Add<JinTouZD>("Shake");
        Add<XuanZ_YZ>("Land");
        var wq = Add<WuQDH>("Sword");
        (wq.this_X_max, wq.this_A_max, wq.Speed_X, wq.Speed_A) = (1, 0.5f, 0.15f, 0.2f);
        // The sword needs a SpriteRenderer because its colour alpha, expected at 0.2, is read at
        // the end.
        wq.gameObject.AddComponent<SpriteRenderer>();
        var hy = Add<HY_SMDH>("Fish");
        hy.gameObject.AddComponent<Animation>();
        // One 0.25 s frame is expected to take the fish from y = 31 to (0, -4.996, 10); Speed may
        // be 1 or 2 and must match the SM clip's speed, so the checks hold for either value.
        hy.transform.position = new Vector3(0, 31, 0);

        Host.Frame(0.25f);
        // The shake offset is checked by range only, here and at the end: it must be nonzero and
        // less than 1/3 from the origin.
        Assert.InRange(Vector3.Distance(Make("Shake").transform.localPosition, Vector3.zero), 0.0001f, 1 / 3f);
        Assert.Equal(new Vector3(0, -4.996f, 10).ToString(), hy.transform.position.ToString());
        Assert.Equal(hy.Speed, hy.GetComponent<Animation>()["SM"].speed);
        Assert.Contains(hy.Speed, new[] { 1f, 2f });
        Host.Run(1.25f, 0.25f);
        Assert.Equal(135, Make("Fan").transform.eulerAngles.z, 2);
        Assert.Equal("(0.0, 135.0, 90.0)", spin.transform.eulerAngles.ToString());
        Assert.Equal(0.5f, bounce.transform.position.x, 3);
        Assert.Equal("(5.5, 5.8, 5.0)", rule.transform.position.ToString());
        Assert.Equal(6, Make("Land").transform.eulerAngles.z, 2);
        Assert.InRange(Vector3.Distance(Make("Shake").transform.localPosition, Vector3.zero), 0.0001f, 1 / 3f);
        Assert.Equal(-0.3f, wq.transform.position.x, 3);
        Assert.Equal(0.2f, wq.GetComponent<SpriteRenderer>().color.a, 3);
    }

    // Colour and float lerps on the shared material; UV scroll and rotation matrices.
    [Fact]
    public void MaterialAnimation()
    {
        var color = Add<ColorPropertyChange>("Glow");
        (color.propertyName, color.colorValues) = ("_Color", new[] { new Color(1, 0, 0), new Color(0, 0, 1) });
        // Both property components work on this one shared material, so the colour and float
        // checks read it directly.
        var shared = new Material();
        color.gameObject.AddComponent<Renderer>().sharedMaterial = shared;
        var fl = color.gameObject.AddComponent<FloatPropertyChange>();
        (fl.propertyName, fl.floatValues) = ("_Power", new[] { 0f, 8f });
        var uv = Add<UNOShaderUVAnimate>("Water");
        var ren = uv.gameObject.AddComponent<Renderer>();
        ren.sharedMaterial = new Material();
        // The offset starts at 0.1 and scrolls at 0.5 per second, so after 0.5 s it is expected at
        // 0.1 + 0.5 × 0.5 = 0.35.
        ren.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.1f, 0));
        uv.compUNOShaderHelper = uv.gameObject.AddComponent<UNOShaderHelper>();
        var data = new UNOShaderHelper.UNOShaderHelperData();
        data.animate.Add(new UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData { propertyName = "_MainTex", ScrollSpeed = new Vector2(0.5f, 0) });
        // Rotates about the pivot (0.5, 0.5) at 90° per second into _Rot; instantiate = true is
        // expected to give the renderer a new material and leave the first one without _Rot.
        data.animate.Add(new UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData { AnimateUV = UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData.AnimateUVs.Rotate, matrix = "_Rot", RotatePivot = new Vector3(0.5f, 0.5f, 0), RotateSpeed = 90, instantiate = true });
        uv.compUNOShaderHelper.materialsList.Add(data);
        var original = ren.sharedMaterial;

        Host.Run(0.5f, 0.125f);
        var c = shared.GetColor("_Color");
        // A quarter of the way from red (1, 0, 0) to blue (0, 0, 1) gives (0.75, 0, 0.25), and a
        // quarter of the way from 0 to 8 gives 2.
        Assert.Equal((0.75f, 0f, 0.25f), (c.r, c.g, c.b));
        Assert.Equal(2f, shared.GetFloat("_Power"), 4);
        Assert.Equal(0.35f, ren.sharedMaterial.GetTextureOffset("_MainTex").x, 4);
        var m = ren.sharedMaterial.GetMatrix("_Rot");
        // After 0.5 s the angle is 45°, so cos and sin are 0.7071; turning about p = (0.5, 0.5)
        // puts p − R·p in the last column, (0.5, 0.5 − 0.7071) = (0.5, -0.2071).
        Assert.Equal((0.7071f, 0.7071f, 0.5f, -0.2071f), ((float)System.Math.Round(m[0, 0], 4), (float)System.Math.Round(m[1, 0], 4), (float)System.Math.Round(m[0, 3], 4), (float)System.Math.Round(m[1, 3], 4)));
        Assert.NotSame(original, ren.sharedMaterial);
        Assert.False(original.HasProperty("_Rot"));
        Host.Run(1.75f, 0.125f);
        // After 2.25 s in all, the float is expected at 8 − 8 × 0.125 / 2 = 7.5.
        Assert.Equal(8f - 8f * 0.125f / 2, shared.GetFloat("_Power"), 4);
    }

    // Animators started at an offset, at n/10 of a level node, or on a fixed state.
    [Fact]
    public void AnimatorStarts()
    {
        var fsg = Add<FSG_DH>("Bird");
        // Fly is already playing; with BFB 0.3 and speed 2, the first frame is expected to leave
        // it at time 0.3 and speed 2.
        fsg.gameObject.AddComponent<Animator>().Play("Fly");
        (fsg.BFB, fsg.speed) = (0.3f, 2);
        Add<Animator>("2-3").gameObject.AddComponent<GQ_BCXS>();
        foreach (var n in new[] { "2-3/GQUI", "2-12/GQUI" })
        {
            Add<Animator>(n).Play("Float");
            Make(n).AddComponent<GQUI_DH>();
        }
        Add<Animator>("Curtain").gameObject.AddComponent<HeiMu>();
        // GQ_BCXS on 2-3 is turned off before the frame, yet 2-3 is still expected to reach
        // GQUISX; only the 2-3 GQUI starts its Float at 0.3.
        Make("2-3").GetComponent<GQ_BCXS>().enabled = false;
        Host.Frame();
        var a = fsg.GetComponent<Animator>();
        Assert.Equal(("Fly", 0.3f, 2f), (a.state, a.stateTime, a.speed));
        var ui = Make("2-3/GQUI").GetComponent<Animator>();
        Assert.Equal(("Float", 0.3f, "GQUISX"), (ui.state, ui.stateTime, State("2-3")));
        Assert.Equal(0f, Make("2-12/GQUI").GetComponent<Animator>().stateTime);
        Assert.Equal("HeiBu02", State("Curtain"));
    }

    // Bubbles and sparks drift and are gone after their lifetime.
    [Fact]
    public void ShortLivedEffects()
    {
        Add<QIQTX>("Bubble");
        Add<KB_TX>("Spark");
        // The static is set inside the test because the constructor restores statics; after 0.2 s
        // the ball's y of 0.06 matches 0.3 × 0.2.
        QQTX_QIQ.XS_Nub = 0.3f;
        Add<QQTX_QIQ>("Ball");
        var fx = Add<QQTX>("Fx");
        (fx.KB, fx.Mc0, fx.DT) = (Make("KB", false), Make("Hero"), Make("DT"));
        fx.KB.AddComponent<KB_TX>();
        fx.Mc0.transform.position = new Vector3(1, 1, 0);
        Host.Run(0.2f, 0.1f);
        Assert.Equal(("(0.0, 0.0, -0.1)", "(0.2, 0.2, 0.0)"), (Make("Bubble").transform.position.ToString(), Make("Spark").transform.position.ToString()));
        Assert.Equal(0.06f, Make("Ball").transform.position.y, 4);
        Host.Run(0.2f, 0.1f);
        // GameObject.Find is used as a bool here and below: it is false once the object is gone,
        // which for the ball is after 0.4 s.
        Assert.False(GameObject.Find("Ball"));
        fx.SCKBTX();
        var kb = Make("DT").transform.Find("KB");
        Assert.Equal(("(1.0, 1.1, -5.0)", 0.06f), (kb.position.ToString(), kb.localScale.x));
        fx.ShowWord_KB();
        Assert.Equal(-1, KB_TX.UP_nub);
        Host.Run(0.3f, 0.1f);
        // At 0.7 s in all, both the bubble and the spark are expected to be gone.
        Assert.False(GameObject.Find("Bubble") || GameObject.Find("Spark"));
    }

    // The world turns left and right in 90° steps; PN fixes one wall set after 2 s.
    [Fact]
    public void WorldTurn()
    {
        var demo = Add<NewGameCSDemo>("World");
        demo.WP = demo.gameObject.AddComponent<Animator>();
        for (int i = 1; i <= 5; i++)
            foreach (var n in new[] { "X", "Y" }) Add<Rigidbody>(n + i).isKinematic = true;
        demo.ZuoY();
        Assert.Equal(("-270-360", 270f, "Y"), (demo.WP.state, demo.Du, demo.A0));
        Assert.Equal((false, RigidbodyConstraints.FreezeAll), (GameObject.Find("X3").GetComponent<Rigidbody>().isKinematic, GameObject.Find("Y3").GetComponent<Rigidbody>().constraints));
        demo.Du = 360;
        // From Du = 360, ZuoZ is expected to play 0-90 and leave Du at 90 with A0 Y and A1 X; a
        // second ZuoZ plays 90-180 with A0 X.
        demo.ZuoZ();
        Assert.Equal(("0-90", 90f, "Y", "X"), (demo.WP.state, demo.Du, demo.A0, demo.A1));
        demo.ZuoZ();
        Assert.Equal(("90-180", "X"), (demo.WP.state, demo.A0));
        Host.Run(2f);
        var x = GameObject.Find("X5").GetComponent<Rigidbody>();
        var y = GameObject.Find("Y5").GetComponent<Rigidbody>();
        // Two seconds on, X5 is expected to be kinematic and Y5 free, with every constraint except
        // FreezePositionY.
        Assert.Equal((true, false, ~RigidbodyConstraints.FreezePositionY), (x.isKinematic, y.isKinematic, y.constraints));
    }

    // Touches printed by DuoDianCM; ces2020 prints now and after a second.
    [Fact]
    public void Prints()
    {
        Add<DuoDianCM>("Touches");
        Add<ces2020>("Test");
        Host.SetTouches(new Vector2(10, 20));
        Host.Frame();
        Host.SetTouches(new Vector2(1, 2), new Vector2(3, 4));
        Host.Run(1f);
        // The log begins with ces2020's 00000 and the touch lines, and ends with its second 00000;
        // exactly two 00000 lines are written.
        Assert.Equal(new[] { "00000", "10,20", "10,20", "1,2", "3,4" }, Host.Log.Take(5));
        Assert.Equal("00000", Host.Log.Last());
        Assert.Equal(2, Host.Log.Count(l => l == "00000"));
    }
}
