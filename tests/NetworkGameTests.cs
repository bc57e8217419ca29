/*
 * These tests play the networked games reached from the lobby. Start and LocalFirst host a room
 * and add a remote and a local player in opposite orders; Start readies the remote one as slot 0
 * and LocalFirst as slot 1. The tests then send slot commands, hits, keys, axes and touches, and
 * check shells, bricks, tank states, the local camera and the stick. Players returns every live
 * object with a name, in Engine.all order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NetworkGameTests
{
    const string Start = "click no1StartFJ\njoin\nclick Addwj\nwait 0.1\nready 0\nclick no2zb(Clone)\nwait 0.1\n";
    const string LocalFirst = "click no1StartFJ\nclick Addwj\njoin\nwait 0.1\nready 1\nclick no2zb(Clone)\nwait 0.1\n";

    static GameObject[] Players(string name)
    {
        return Engine.all.Where(g => g.name == name).ToArray();
    }

    [Fact]
    public void EachPlayerShootsOnceAndTheOtherPlayersTankFalls()
    {
        string[] shows = Game.Shows(Start + "show\nclick fs\nshow\n", "lobby");
        Vector2 v = Game.Get<Rigidbody2D>("paoDan(Clone)").velocity;
        // Equal x and y mean the local shell leaves at 45 degrees up and right. In the next test,
        // where the remote slot 0 fires, -x equals y instead.
        Assert.Equal(v.x, v.y, 3);
        Program.Do("cmd 0 CmdfS");
        Program.Do("wait 2");
        Assert.Empty(Players("paoDan(Clone)"));
        Assert.NotNull(GameObject.Find("fs"));
        Program.Do("hit Masterd(Clone) wai_qiang");
        Program.Do("wait 0.02");

        // Index 0 is taken as the remote tank and 1 as the local one, which the colour and scale
        // asserts rely on.
        var remote = Players("Masterd(Clone)")[0].GetComponent<Masterd>();
        var local = Players("Masterd(Clone)")[1].GetComponent<Masterd>();
        Assert.Equal(600, shows[0].Split('\n').Count(l => l.StartsWith("qiang(Clone)")));
        Assert.Equal(Color.green, local.GetComponent<SpriteRenderer>().material.color);
        Assert.Equal(-3.5f, remote.transform.localScale.x);
        Assert.Equal(1f, local.transform.localScale.x);
        Assert.Contains("fs ", shows[0]);
        Assert.DoesNotContain("fs ", shows[1]);
        Assert.True(remote.ying.activeSelf);
        Assert.True(remote.canvas.activeSelf);
        Assert.False(local.shu.activeSelf);
    }

    [Fact]
    public void ShellsOfTheOtherPlayerFlyBackTakeBricksAndAFallingTankLoses()
    {
        Game.Shows(Start + "cmd 0 CmdfS\n", "lobby");
        Vector2 v = Game.Get<Rigidbody2D>("paoDan(Clone)").velocity;
        Assert.Equal(-v.x, v.y, 3);
        Program.Do("hit paoDan(Clone) pohuai_qiang");
        Program.Do("cmd 0 CmdfS");
        Program.Do("hit paoDan(Clone) poh2");
        Assert.Null(GameObject.Find("poh2"));
        Assert.Equal(599, GameObject.FindGameObjectsWithTag("pohuai_qiang").Length);

        Game.Shows(LocalFirst + "hit Masterd(Clone) wai_qiang\nwait 0.02\n", "lobby");
        Assert.True(Players("Masterd(Clone)")[0].GetComponent<Masterd>().shu.activeSelf);
        Program.Do("click stop02");
        Assert.NotNull(GameObject.Find("no1"));
    }

    [Fact]
    public void TheLocalTankDrivesFiresJumpsAndFollowsTheStick()
    {
        Game.Shows(LocalFirst, "lobby", "tank3d");
        var local = Players("playerController(Clone)")[0].transform;
        var remote = Players("playerController(Clone)")[1].transform;
        Assert.Equal(Color.black, local.GetComponentInChildren<MeshRenderer>().material.color);
        Assert.False(remote.GetComponentInChildren<Camera>().enabled);
        Assert.True(local.GetComponentInChildren<Camera>().enabled);

        Program.Do("axis Vertical 1");
        Program.Do("key Q 0.5");
        Assert.True(local.position.magnitude > 2);
        Assert.Equal(Vector3.zero.x, remote.position.x);
        Assert.True(local.right.x < -0.5f);

        Program.Do("axis Vertical 0");
        Program.Do("key F 0.02");
        Program.Do("cmd 1 CmdFire");
        // There are two zd shells at speed 20: one from the local F key and one from the remote
        // slot 1's CmdFire.
        Assert.All(Players("zd(Clone)"), b => Assert.Equal(20, b.GetComponent<Rigidbody>().velocity.magnitude, 3));
        Assert.Equal(2, Players("zd(Clone)").Length);
        Program.Do("wait 2");
        Assert.Empty(Players("zd(Clone)"));

        Program.Do("key Space 0.04");
        // Space gives no upward speed until a hit with ground; after that it sets vertical
        // velocity to 30.
        Assert.Equal(0, local.GetComponent<Rigidbody>().velocity.y);
        Program.Do("hit playerController(Clone) ground");
        Program.Do("key Space 0.04");
        Assert.Equal(30, local.GetComponent<Rigidbody>().velocity.y);

        Transform handle = GameObject.Find("Zx").transform;
        Transform body = local.GetComponent<playerController>().mast.transform;
        Program.Do("touch 250 300");
        // A touch at (250, 300) moves the stick handle to exactly 100 units from (200, 200).
        // Touches at (600, 600), or with no point, leave its x at 200.
        Assert.Equal(100, (handle.position - new Vector3(200, 200)).magnitude, 3);
        Assert.NotEqual(local.position.z, body.position.z);
        Program.Do("touch 600 600");
        Assert.Equal(200, handle.position.x);
        Program.Do("touch 210 300");
        Program.Do("touch");
        Assert.Equal(200, handle.position.x);
    }
}
