/*
 * These tests cover the artillery, boss, rose and maze scenes. Each test starts its scene fresh
 * with Game.Shows, continues it with Program.Do, and checks shows and static game state. Bricks
 * counts the tagged pohuai_qiang brick rows printed in one show.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArtilleryTests
{
    static int Bricks(string show) => show.Split('\n').Count(l => l.StartsWith("qiang(Clone) [pohuai_qiang]"));

    [Fact]
    public void ThePlayerAndTheComputerEachTakeATurn()
    {
        // The player's shell takes one brick (600 to 599) and hides the controls. After 0.1
        // seconds the computer's shell takes another (598), the controls return and GameManger.isx
        // is back at 0.
        string[] shows = Game.Shows("show\nclick up2\nclick faShe\nhit paoDan(Clone) pohuai_qiang\nshow\nwait 0.1\nhit paoDan(Clone) pohuai_qiang\nshow\n", "artillery");

        Assert.Equal(600, Bricks(shows[0]));
        Assert.True(Game.Get<Transform>("Xuanz").up.x > 0);
        Assert.Equal(599, Bricks(shows[1]));
        Assert.DoesNotContain("controls", shows[1]);
        Assert.Equal(598, Bricks(shows[2]));
        Assert.Contains("controls", shows[2]);
        Assert.Equal(0, GameManger.isx);
    }

    [Fact]
    public void ShellsBounceOffWallsAndTheTankMovesAndEndsOnTheOuterWall()
    {
        Game.Shows("click faShe\n", "artillery");
        var shell = Game.Get<Rigidbody2D>("paoDan(Clone)");
        Vector2 v = shell.velocity;
        Assert.Equal(v.x, v.y, 3);
        Program.Do("hit paoDan(Clone) wai_qiang");
        // A hit on wai_qiang flips the vertical speed and a hit on shu_qiang flips the horizontal
        // speed.
        Assert.Equal(-v.y, shell.velocity.y, 0);
        Program.Do("hit paoDan(Clone) shu_qiang");
        Assert.Equal(-v.x, shell.velocity.x, 0);

        Program.Do("hold Ydon2 1");
        Program.Do("hold Ydon3 0.5");
        // Holding Ydon2 for 1 second and Ydon3 for 0.5 seconds brings Tank to x about -13 with
        // Xuanz turned left (up.x below -0.4). A wai_qiang hit then lets Replay01 load the lobby.
        Assert.Equal(-13, GameObject.Find("Tank").transform.position.x, 1);
        Assert.True(Game.Get<Transform>("Xuanz").up.x < -0.4f);
        Program.Do("hit Tank wai_qiang");
        Program.Do("click Replay01");
        Assert.Equal("lobby", Engine.scene);
    }
}

public class BossTests
{
    [Fact]
    public void AChargedShotHitsALifeBlockAndTheBossAnswers()
    {
        string[] shows = Game.Shows("hold Fire123 0.5\nshow\nclick FaShe\nwait 0.5\nshow\nhit PaoDan(Clone) Zhps(Clone)\nhit PaoDan(Clone) wai_qiang\nshow\nwait 1\nshow\nwait 1\nshow\n", "boss");

        // A 0.5 second charge shows 0.24 on the slider. The hit on Zhps drops GameHP.isZ from 100
        // to 99 and its label from x100 to x99.
        Assert.Contains("Slider [Untagged] (0.00, 0.00, 0.00) 0.24", shows[0]);
        Assert.Contains("Zhps(Clone) [Untagged] (8.00, 4.00, 0.00) x100", shows[0]);
        Assert.Contains("PaoDan(Clone) [pao_dan]", shows[1]);
        Assert.DoesNotContain("FaShe", shows[1]);
        Assert.Equal(99, GameHP.isZ);
        Assert.Contains("x99", shows[2]);
        Assert.Contains("YDYH2", shows[2]);
        Assert.Contains("YDYH(Clone)", shows[3]);
        Assert.DoesNotContain("YDYH2", shows[3]);
        Assert.Contains("FaShe", shows[4]);
    }

    [Fact]
    public void TheChargeCyclesTheCannonStaysNearTheMiddleAndNoLifeEnds()
    {
        Game.Shows("hold Fire123 1.5\n", "boss");
        Program.Do("hold Fire123 1");
        // After 2.5 seconds of charging in all, the slider is back in 0.7 to 0.9, and 0.02 seconds
        // after release it reads 0.
        Assert.InRange(Game.Get<UnityEngine.UI.Slider>("Slider").value, 0.7f, 0.9f);
        Program.Do("wait 0.02");
        Assert.Equal(0, Game.Get<UnityEngine.UI.Slider>("Slider").value);
        Program.Do("hold Up123 5");
        Assert.InRange(GameObject.Find("Cannon").transform.position.y, 2.9f, 3.1f);
        Program.Do("hold Left123 1");
        Assert.True(Game.Get<Transform>("Newxz").up.x > -0.4f);

        Program.Do("click FaShe");
        // A hundred hits on Dhps bring up endZ03, and Replay2 restores GameHP.isD to 100.
        for (int i = 0; i < 100; i++)
        {
            Program.Do("hit Dhps(Clone) pao_dan");
        }
        Assert.NotNull(GameObject.Find("endZ03"));
        Program.Do("click Replay2");
        Program.Do("wait 0.02");
        Assert.Equal(100, GameHP.isD);
    }
}

public class RoseTests
{
    [Fact]
    public void TheRoseAnswersEachLandedShotWithFiveShells()
    {
        string[] shows = Game.Shows("hold Fire123 0.5\nclick FaShe\nhit PaoDan(Clone) wai_qiang\nshow\nhit PDan(Clone) pohuai_qiang\nshow\nhold Up123 0.5\nclick FaShe\nhit PaoDan(Clone) shu_qiang\nshow\n", "rose");

        // Each landed shot adds five PDan shells and a brick hit removes one, so the counts go 5,
        // 4, then 9.
        Assert.Equal(5, shows[0].Split('\n').Count(l => l.StartsWith("PDan")));
        Assert.Equal(4, shows[1].Split('\n').Count(l => l.StartsWith("PDan")));
        Assert.Equal(9, shows[2].Split('\n').Count(l => l.StartsWith("PDan")));
        Transform rose = GameObject.Find("Meigui").transform;
        Vector3 toCannon = (GameObject.Find("Cannon").transform.position - rose.position).normalized;
        Assert.Equal(toCannon.y, rose.right.y, 3);
        Assert.True(toCannon.y > 0.04f);
    }
}

public class MazeTests
{
    [Fact]
    public void TheTankDrivesToTheGoalPastTheComputersTank()
    {
        string[] shows = Game.Shows("show\nhold Bfx4 1\nhold Bfx1 1\nshow\nhit Tank End\nshow\n", "maze");

        // Holding Bfx4 and then Bfx1 for one second each moves Tank from its start to (-5, -1).
        // Hitting End removes the Bfx buttons, shows end and disables audioEnd.
        Assert.Contains("Aigo [Untagged] (-0.50, 3.76, 0.00)", shows[0]);
        Assert.Contains("zd(Clone)", shows[0]);
        Assert.Contains("Tank [master] (-5.00, -1.00, 0.00)", shows[1]);
        Assert.DoesNotContain("Bfx", shows[2]);
        Assert.Contains("end ", shows[2]);
        Assert.False(Game.Get<AudioSource>("audioEnd").enabled);
    }
}
