/*
 * Checks the lottery ladder by booting its scene, sending text commands through Program.Step and
 * reading the children of the "Lottery" object. At turns a pole index and a height from 0 to 100
 * into a click pixel. The Ladder helpers pick children by clone name and tell rungs from poles by
 * their y scale. Tests cover the board's layout, rungs drawn or refused by clicks and by SetLine,
 * when the cursor shows, and the answer reached from the start pole.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LotteryTests
{
    static readonly float[] PoleX = { -5f, -2.5f, 0f, 2.5f, 5f };

    /// <summary>
    /// The pixel of a pole at a height from 0 to 100.
    /// </summary>
    static string At(int pole, float height) => $"{200 + 100 * pole} {150 + 3 * height}";

    static List<Transform> Ladder(string name)
    {
        Transform ladder = GameObject.Find("Lottery").transform;
        return Enumerable.Range(0, ladder.childCount).Select(ladder.GetChild).Where(t => t.gameObject.name == name).ToList();
    }

    /// <summary>
    /// Poles and rungs share the Kuzi prefab; the five poles keep a y scale of 500, as BoardIsSetUp
    /// checks, so any other scale marks a rung.
    /// </summary>
    static List<Transform> Rungs() => Ladder("Kuzi(Clone)").Where(t => t.localScale.y != 500).ToList();

    static bool CursorShown() => Ladder("Sphere(Clone)").Single().GetComponent<Renderer>().enabled;

    static int StartPole() => System.Array.IndexOf(PoleX, Ladder("Brein(Clone)").Single().position.x);

    static ObstacleType Foot(int pole)
    {
        string[] names = { "hand(Clone)", "leg(Clone)", "head(Clone)", "hazure(Clone)" };
        // The index into names is cast to ObstacleType, so their order must match that enum; a
        // marker belongs to a pole when it sits 0.2 right of the pole's x, within 0.001, and no
        // match gives -1.
        return (ObstacleType)System.Array.FindIndex(names, name => Ladder(name).Any(t => Mathf.Abs(t.position.x - PoleX[pole] - 0.2f) < 0.001f));
    }

    static LotteryController Boot()
    {
        Program.Boot("lottery");
        Program.Step("move 0 0");
        return GameObject.Find("Lottery").GetComponent<LotteryController>();
    }

    [Fact]
    public void BoardIsSetUp()
    {
        Boot();

        List<Transform> poles = Ladder("Kuzi(Clone)");
        Assert.Equal(PoleX, poles.Select(t => t.position.x));
        Assert.All(poles, t => Assert.Equal(500, t.localScale.y));
        List<Transform> markers = Ladder("hand(Clone)").Concat(Ladder("leg(Clone)")).Concat(Ladder("head(Clone)")).Concat(Ladder("hazure(Clone)")).ToList();
        Assert.Equal(5, markers.Count);
        Assert.All(markers, t => Assert.Equal(-5, t.position.y));
        Assert.NotEmpty(Ladder("hand(Clone)"));
        Assert.NotEmpty(Ladder("leg(Clone)"));
        Assert.NotEmpty(Ladder("head(Clone)"));
        Assert.Equal(5, Ladder("Brein(Clone)").Single().position.y);
        Assert.InRange(StartPole(), 0, 4);
    }

    [Fact]
    public void TwoClicksOnNeighbouringPolesDrawOneRung()
    {
        Boot();

        Program.Step("move " + At(1, 50));
        Assert.True(CursorShown());
        Assert.Equal(new Vector3(-2.5f, 0, 0).ToString(), Ladder("Sphere(Clone)").Single().position.ToString());
        Program.Step("click " + At(1, 50));
        // The same pole and a pole that is not a neighbour are refused.
        Program.Step("click " + At(1, 70));
        Assert.False(CursorShown());
        Program.Step("click " + At(3, 50));
        Assert.False(CursorShown());
        Assert.Empty(Rungs());
        Program.Step("move " + At(2, 75));
        Assert.True(CursorShown());
        Program.Step("click " + At(2, 75));
        Program.Step("wait 0.5");

        // From pole 1 at height 50, world (-2.5, 0), to pole 2 at 75, world (0, 2.5): the midpoint
        // is (-1.25, 1.25), the length is 2.5·√2 ≈ 3.54 and the tilt is 315 degrees, and the
        // rung's y scale times 0.02 equals that length.
        Transform rung = Rungs().Single();
        Assert.Equal(315, rung.eulerAngles.z, 2);
        Assert.Equal(2.5f * System.MathF.Sqrt(2), Mathf.Abs(rung.localScale.y) * 0.02f, 3);
        Assert.Equal(new Vector3(-1.25f, 1.25f, 0).ToString(), rung.position.ToString());
    }

    [Fact]
    public void SetLineKeepsTheRules()
    {
        LotteryController controller = Boot();
        Assert.False(controller.SetLine(0, 50, 1, 2));
        Assert.False(controller.SetLine(50, 100, 1, 2));
        Assert.False(controller.SetLine(50, 50, 1, 3));
        Assert.True(controller.SetLine(50, 50, 1, 2));
        // An end exactly 2 away from the end at 50 on the same pole is refused, while the loop
        // below spaces ends 2.01 apart and every one is accepted.
        Assert.False(controller.SetLine(30, 52, 0, 1));
        Assert.False(controller.SetLine(48, 20, 2, 3));

        // 100 rungs fill every slot, leaving room on poles 2 and 3.
        controller = Boot();
        // Four rungs per pass over 25 passes: low heights run from 1 to 49.24 and high ones from
        // 51.25 to 99.49, so poles 0, 1 and 4 take 50 ends each and poles 2 and 3 take 25 low
        // ends.
        for (int k = 0; k < 25; k++)
        {
            float low = 1 + 2.01f * k;
            float high = 1 + 2.01f * (k + 25);
            Assert.True(controller.SetLine(low, low, 1, 2));
            Assert.True(controller.SetLine(high, high, 0, 1));
            Assert.True(controller.SetLine(low, low, 3, 4));
            Assert.True(controller.SetLine(low, high, 0, 4, true));
        }
        Assert.False(controller.SetLine(80, 80, 2, 3));
    }

    [Fact]
    public void SecondPointThatWouldCrossARungIsRefused()
    {
        Boot();
        Program.Step("click " + At(1, 50));
        Program.Step("click " + At(2, 50));

        // A rung from pole 1 at 40 to pole 2 at 60 would cross the one at 50, so that click is
        // refused; the first point stays pending, and pole 2 at 30 then completes a rung.
        Program.Step("click " + At(1, 40));
        Program.Step("click " + At(2, 60));
        Assert.False(CursorShown());
        Assert.Single(Rungs());
        Program.Step("click " + At(2, 30));
        Assert.Equal(2, Rungs().Count);
    }

    [Fact]
    public void AnswerIsTheOutcomeAtTheFootThatTheStartPoleReaches()
    {
        LotteryController controller = Boot();
        int start = StartPole();
        Assert.Equal(Foot(start), controller.GetAnser());

        // Stepping toward the middle keeps next and last within 0 to 4 (start 0 gives 1 and 2,
        // start 4 gives 3 and 2). Going down, the start pole leaves at 50 for next at 60, then
        // next leaves at 30 for last, whose foot is the answer.
        int step = start < 2 ? 1 : -1;
        int next = start + step;
        int last = next + step;
        Program.Step("click " + At(start, 50));
        Program.Step("click " + At(next, 60));
        Program.Step("click " + At(next, 30));
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        Program.Step("click " + At(last, 30));

        Assert.Equal(Foot(last), controller.GetAnser());
        Assert.Contains($"{start}  and  {last}", output.ToString());
    }

    [Fact]
    public void CursorIsJudgedAtTheHeightThatAClickWouldStore()
    {
        Boot();
        Program.Step("click " + At(1, 50));
        Program.Step("click " + At(2, 50));

        // Pole 1 at 75 is free, but 50 holds the rung's end, so the cursor hides there just as a
        // click there would be refused.
        Program.Step("move " + At(1, 75));
        Assert.True(CursorShown());
        Program.Step("move " + At(1, 50));
        Assert.False(CursorShown());
    }
}
