/*
 * Boots the stage scene with console output captured, advances time through Program.Step, and
 * judges sounds and scene loads by the printed text and Program.Loaded. Printed hands back only
 * the text written since its last call, so each assertion sees one slice of time. Tests cover the
 * manager scene and its singletons, audio timing, marker counting, camera gaze, the goal and
 * result flow through the fade, and score keeping.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageTests
{
    StringWriter output = new StringWriter();

    StageMove Boot()
    {
        System.Console.SetOut(output);
        Program.Boot("stage");
        return GameObject.Find("Stage").GetComponent<StageMove>();
    }

    /// <summary>
    /// What has been printed since the last call.
    /// </summary>
    string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    [Fact]
    public void ManagerSceneIsLoadedBeforeTheFirstSceneAndOnlyOnce()
    {
        Boot();
        Assert.Equal(new[] { "ManagerScene" }, Program.Loaded);
        Assert.NotNull(SingletonMonoBehaviour<AudioManager>.Instance);
        Assert.NotNull(FadeManager.Instance);
        Assert.NotNull(ScoreManager.Instance);

        Program.BeforeSceneLoad();
        Assert.Single(Program.Loaded);
    }

    [Fact]
    public void MainAudioSettingPlaysTheStartThenKanseiAndTheStageBgm()
    {
        Boot();
        Program.Step("wait 0.1");
        Assert.Contains("0.10s sound start volume 1", Printed());
        // The kansei sound, with the stage music, comes between 3.5 and 3.7 seconds after boot.
        Program.Step("wait 3.4");
        Assert.DoesNotContain("kansei", Printed());
        Program.Step("wait 0.2");
        string printed = Printed();
        Assert.Contains("sound kansei", printed);
        Assert.Contains("sound stage volume 0.7 loop", printed);

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("nothing", 0f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("nothing", 1f);
        Program.Step("wait 0.1");
        Assert.DoesNotContain("sound", Printed());
    }

    [Fact]
    public void EachMarkerPassedCountsOnce()
    {
        StageMove stageMove = Boot();
        // Each 2.5-second stretch adds exactly one to POPCount.
        Program.Step("wait 2.5");
        Assert.Equal(1, stageMove.POPCount);
        Program.Step("wait 2.5");
        Assert.Equal(2, stageMove.POPCount);
    }

    [Fact]
    public void CameraGazesAtTheObstacleWhileItIsAhead()
    {
        StageMove stageMove = Boot();
        Transform holder = GameObject.Find("Obstacles").transform;
        Transform camera = GameObject.Find("Main Camera").transform;
        Program.Step("wait 3");
        // At 3 seconds the camera has turned less than one degree and gaze is off; gaze is on at
        // 6.8 seconds and off again by 7.2.
        Assert.InRange(camera.eulerAngles.y, 0.01f, 1f);
        Assert.False(stageMove.ObstacleGaze);

        Program.Step("wait 3.8");
        Assert.True(stageMove.ObstacleGaze);
        Program.Step("wait 0.4");
        Assert.False(stageMove.ObstacleGaze);

        // The last obstacle leaves the holder between 16.5 and 16.8 seconds; with none left, a
        // gaze flag set by hand is cleared within 0.1 seconds.
        Program.Step("wait 9.3");
        Assert.Equal(1, holder.childCount);
        Program.Step("wait 0.3");
        Assert.Equal(0, holder.childCount);
        stageMove.ObstacleGaze = true;
        Program.Step("wait 0.1");
        Assert.False(stageMove.ObstacleGaze);
    }

    [Fact]
    public void GoalStopsTheStageAndATapLoadsTheResult()
    {
        StageMove stageMove = Boot();
        AudioManager audioManager = SingletonMonoBehaviour<AudioManager>.Instance;
        Program.Step("click 400 300");
        Program.Step("wait 7.6");
        Assert.DoesNotContain("Goal_SE", Printed());
        Assert.DoesNotContain("Result", Program.Loaded);
        // Polls in 0.1-second steps until the goal sound shows, so the checks below start within
        // one step of the goal.
        while (!Printed().Contains("Goal_SE"))
        {
            Program.Step("wait 0.1");
        }
        Assert.True(GameObject.Find("Goal") == null);
        Assert.Equal(0, stageMove.StartSpeed);
        float z = stageMove.transform.position.z;
        // After the goal the stage holds still, and kansei plays between 0.9 and 1.1 seconds
        // later.
        Program.Step("wait 0.9");
        Assert.DoesNotContain("kansei", Printed());
        Assert.Equal(z, stageMove.transform.position.z);
        Program.Step("wait 0.2");
        Assert.Contains("sound kansei", Printed());

        // Result loads between 1.9 and 2.0 seconds after the tap; the StageMove is gone by then,
        // while the same AudioManager and the other managers remain.
        Program.Step("click 400 300");
        Program.Step("wait 1.9");
        Assert.DoesNotContain("Result", Program.Loaded);
        Program.Step("wait 0.1");
        Assert.Equal("Result", Program.Loaded[^1]);
        Assert.True(stageMove == null);
        Assert.Same(audioManager, SingletonMonoBehaviour<AudioManager>.Instance);
        Assert.NotNull(FadeManager.Instance);
        Assert.NotNull(ScoreManager.Instance);
    }

    [Fact]
    public void ResultButtonsLoadTheirScenesThroughTheFade()
    {
        Boot();
        foreach (string button in new[] { "title", "stageSelect" })
        {
            // Result is loaded anew on each pass; the scene named after the button loads only once
            // 2 seconds have passed, not at 1.8.
            SceneManager.LoadScene("Result");
            Program.Step("press " + button);
            Program.Step("wait 1.8");
            Assert.Equal("Result", Program.Loaded[^1]);
            Program.Step("wait 0.2");
            Assert.Equal(button, Program.Loaded[^1]);
        }
    }

    [Fact]
    public void ScoreManagerKeepsTheHighScoreAndOneInstance()
    {
        Boot();
        ScoreManager score = ScoreManager.Instance;
        // Adding 10 sets the high score to 10; setting 3 and adding 5 gives 8, below it; adding 4
        // reaches 12, which becomes the high score and outlives Reset.
        score.AddScore(10);
        score.Score = 3;
        score.AddScore(5);
        Assert.Equal(8, score.Score);
        Assert.Equal(10, score.HighScore);
        score.AddScore(4);
        Assert.Equal(12, score.HighScore);
        score.Reset();
        Assert.Equal(0, score.Score);
        Assert.Equal(12, score.HighScore);

        // A second ScoreManager is removed within one 0.1-second step, and Instance still points
        // at the first.
        GameObject second = new GameObject("ScoreManager");
        second.AddComponent<ScoreManager>();
        Program.Step("wait 0.1");
        Assert.True(second == null);
        Assert.Same(score, ScoreManager.Instance);
    }
}
