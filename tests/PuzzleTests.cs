using UnityEngine;
using Xunit;

public class PuzzleTests : Scene
{
    // P3: XQ, key E and XQ2 turn DT over frames; blocks freeze during a turn and are released by axis.
    [Fact]
    public void TurnsTheLevel()
    {
        var xz = Level();
        Host.Frame();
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
        zy.XQ();
        Host.Frame();
        Assert.True(y1.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeAll, y1.constraints);
        Assert.Equal(new Vector2(-500, -500), GameObject.Find("Button jump").GetComponent<ETCButton>().anchorOffet);
        Assert.True(GameObject.Find("DT/Cube270/XiaF"));
        Host.Run(1.3f);
        Assert.Equal(90, xz.transform.eulerAngles.z, 3);
        Assert.Equal("1", Text("XZNub"));
        Assert.False(x1.isKinematic);
        Assert.Equal(~RigidbodyConstraints.FreezePositionY, x1.constraints);
        Assert.True(y1.isKinematic);
        Assert.Equal(new Vector2(80, 60), GameObject.Find("Button jump").GetComponent<ETCButton>().anchorOffet);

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
