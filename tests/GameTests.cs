/*
 * xUnit tests that drive the example scene frame by frame through Host. They assert on component
 * fields, panels, saved prefs and captured console output. Begin builds a scene, saves the
 * starting quest and runs the first frame. Run advances game time in 0.1 s frames, and Kill
 * reports one fresh enemy per frame. Because Host, PlayerPrefs, Time and gameplay.count are
 * static, each check builds its own scene before relying on them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, each on the example's scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The quest is saved after Build, which clears prefs, and before the frame that runs Start.
    /// </summary>
    static Scene Begin(int savedQuest = 0)
    {
        Scene scene = Scene.Build();
        PlayerPrefs.SetInt("Quest", savedQuest);
        Host.Frame(0.1f);
        return scene;
    }

    /// <summary>
    /// Rounds to whole frames: Run(1.5f) is 15 frames. Game time grows by 0.1 × timeScale per
    /// frame, so frames run while timeScale is 0 add no game time.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }

    /// <summary>
    /// Each kill gets its own frame, so five kills also advance 0.5 s of running game time.
    /// </summary>
    static void Kill(Scene scene, int kills)
    {
        for (int i = 0; i < kills; i++)
        {
            scene.quest.targetKilled(scene.Enemy());
            Host.Frame(0.1f);
        }
    }

    [Fact]
    public void StartMissionAndCloseTaskPopup()
    {
        Scene scene = Begin();
        // A started quest 0 is expected to show goal 100 and score 0, with the task popup open and
        // time paused.
        Assert.Equal(0, scene.quest.Qid);
        Assert.Equal("100", scene.quest.AllQ[0].counter.text);
        Assert.Equal("0", scene.quest.AllQ[0].EP.text);
        Assert.True(scene.popup.task_popup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        scene.popup.task_ok();
        Assert.False(scene.popup.task_popup.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // A second scene forces quest 3 into zone 2, to check that only the saved quest's zone
        // ends up active.
        scene = Scene.Build();
        scene.quest.AllQ[3].zone_emeny = 2;
        PlayerPrefs.SetInt("Quest", 3);
        Host.Frame(0.1f);
        Assert.Equal(3, scene.quest.Qid);
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(scene.controller.zone_enemy, zone => zone.activeSelf));
    }

    [Fact]
    public void KillsReachGoalThenWinAndNextQuest()
    {
        Scene scene = Begin();
        scene.popup.task_ok();
        GameObject enemy = scene.Enemy();
        scene.quest.targetKilled(enemy);
        Host.Frame(0.1f);
        // The kill is expected to remove the enemy's minimap marker and to score 20. At that rate,
        // five kills reach the 100 goal.
        Assert.Null(enemy.GetComponent<bl_MiniMapItem>());
        Assert.Equal("20", scene.quest.AllQ[0].EP.text);
        Kill(scene, 4);
        Animation animation = scene.robots[0].GetComponent<Animation>();
        Assert.True(animation.IsPlaying("celebration"));
        Assert.True(scene.popup.rota_cam[0].activeSelf);
        Run(1.5f);
        Assert.True(animation.IsPlaying("hook"));
        // 80° is 16 frames at 5° each (50°/s × 0.1 s): the frame after the fifth kill plus the 15
        // frames of Run(1.5f).
        Assert.Equal(80, scene.popup.rota_cam[0].transform.eulerAngles.y, 1);
        Assert.False(scene.popup.winpanal.activeSelf);
        // After further kills and 4 s, the win panel is expected open, time paused, and Qid
        // already moved on to 1.
        Kill(scene, 5);
        Run(4f);
        Assert.True(scene.popup.winpanal.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, scene.quest.Qid);
        Assert.False(scene.popup.rota_cam[0].activeSelf);

        scene.popup.next_quest();
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.True(scene.popup.task_popup.activeSelf);
        Assert.False(scene.popup.winpanal.activeSelf);
        Assert.True(scene.controller.zone_enemy[1].activeSelf);
        scene.popup.task_ok();
        // Six more seconds without kills must not finish quest 1.
        Run(6);
        Assert.Equal(1, scene.quest.Qid);
    }

    [Fact]
    public void ObjectiveWinCheckAndKeyX()
    {
        Scene scene = Begin();
        scene.quest.objective();
        // objective is expected to show 20. A target with another tag, or no target at all, must
        // leave the value unchanged.
        Assert.Equal(20, scene.quest.QuestExpShown);
        scene.quest.AllQ[0].target.tag = "civilian";
        scene.quest.objective();
        scene.quest.AllQ[0].target = null;
        scene.quest.objective();
        Assert.Equal(20, scene.quest.QuestExpShown);

        // Win_Fun is expected to keep exactly 100 on quest 0 but reset 120 to 0, and to reset 100
        // to 0 on quest 6.
        scene.quest.QuestExpShown = 100;
        scene.quest.Win_Fun();
        Assert.Equal(100, scene.quest.QuestExpShown);
        scene.quest.QuestExpShown = 120;
        scene.quest.Win_Fun();
        Assert.Equal(0, scene.quest.QuestExpShown);
        scene = Begin(6);
        scene.quest.QuestExpShown = 100;
        scene.quest.Win_Fun();
        Assert.Equal(0, scene.quest.QuestExpShown);

        scene = Begin();
        scene.popup.task_ok();
        scene.transfer.car_on();
        // While on the bike, X is expected to turn the bike camera 5° in one frame. Within 6 s the
        // quest is won, and the player is back on the robot with the bike HUD hidden.
        Host.Press(KeyCode.X);
        Host.Frame(0.1f);
        Assert.Equal(5, scene.popup.rota_cam_car[0].transform.eulerAngles.y, 1);
        Run(6);
        Assert.True(scene.popup.winpanal.activeSelf);
        Assert.Equal(1, scene.quest.Qid);
        Assert.True(scene.transfer.car_but.activeSelf);
        Assert.False(scene.transfer.bike_H.activeSelf);
        Assert.True(scene.robots[0].activeSelf);
        Assert.False(scene.bikes[0].activeSelf);
    }

    /// <summary>
    /// Console output is captured to read the ad lines. The platform is set after Begin because
    /// Build forces Android.
    /// </summary>
    static (Scene, string) Win(int quest, RuntimePlatform platform)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Scene scene = Begin(quest);
        Application.platform = platform;
        scene.popup.task_ok();
        Kill(scene, 5);
        Run(2);
        return (scene, output.ToString());
    }

    [Fact]
    public void WinsAskForAdsAndOpenPanels()
    {
        // Expected outcomes by quest: quest 0 shows AdMob, quest 1 shows Facebook, and no platform
        // but Android shows ads. Quest 2 opens rate-us, and quest 9 opens the end panel and loads
        // "Happy_Level".
        Assert.Contains("[ads] AdMob interstitial", Win(0, RuntimePlatform.Android).Item2);
        Assert.Contains("[ads] Facebook interstitial", Win(1, RuntimePlatform.Android).Item2);
        Assert.DoesNotContain("[ads]", Win(0, RuntimePlatform.LinuxPlayer).Item2);
        Assert.True(Win(2, RuntimePlatform.Android).Item1.popup.rate_us.activeSelf);
        Scene last = Win(9, RuntimePlatform.Android).Item1;
        Assert.True(last.popup.end.activeSelf);
        Assert.Equal("Happy_Level", Application.loadedLevelName);
    }

    [Fact]
    public void BikeAndRobotSwapInPlace()
    {
        Scene scene = Begin();
        // The robot's pose is set first, to check that car_on carries position and rotation over
        // to the bike, and ply_on carries them back.
        scene.robots[0].transform.position = new Vector3(3, 0, 7);
        scene.robots[0].transform.eulerAngles = new Vector3(0, 90, 0);
        scene.transfer.car_on();
        Assert.True(scene.bikes[0].activeSelf);
        Assert.False(scene.robots[0].activeSelf);
        Assert.Equal(7, scene.bikes[0].transform.position.z);
        Assert.Equal(90, scene.bikes[0].transform.eulerAngles.y);
        Assert.True(scene.transfer.robo_but.activeSelf);
        Assert.False(scene.transfer.car_but.activeSelf);
        Assert.False(scene.transfer.joystk[0].activeSelf);

        scene.bikes[0].transform.position = new Vector3(5, 0, 9);
        scene.transfer.ply_on();
        Assert.True(scene.robots[0].activeSelf);
        Assert.False(scene.bikes[0].activeSelf);
        Assert.Equal(9, scene.robots[0].transform.position.z);
        Assert.True(scene.transfer.car_but.activeSelf);
        Assert.True(scene.transfer.joystk[0].activeSelf);

        // With the bike active and the robot hidden by hand, sch is expected to set the buttons
        // for bike mode.
        scene.robots[0].SetActive(false);
        scene.bikes[0].SetActive(true);
        scene.transfer.sch();
        Assert.True(scene.transfer.robo_but.activeSelf);
        Assert.False(scene.transfer.car_but.activeSelf);
    }

    [Fact]
    public void CiviliansRespawnInTurn()
    {
        Scene scene = Begin();
        scene.popup.task_ok();
        // Each Spwan_fun call is expected to add one civilian after 5 s, not at 4.9 s. The
        // civilian appears at point call % 5, so the sixth call reuses point 0.
        for (int call = 0; call < 6; call++)
        {
            scene.spawner.Spwan_fun();
            Run(4.9f);
            Assert.Equal(call, Host.scene.FindAll(go => go.name == "civilian(Clone)").Count);
            Run(0.1f);
            GameObject civilian = Host.scene.FindLast(go => go.name == "civilian(Clone)");
            Assert.Equal(scene.spawner.civispwn[call % 5].transform.position.x, civilian.transform.position.x);
        }
    }

    [Fact]
    public void SpinAndStrayCameraFollowGameTime()
    {
        Scene scene = Begin();
        float angle = scene.spinner.transform.eulerAngles.y;
        // With the task popup open, time is paused and nothing turns. Once it closes, the stray
        // camera is expected off at exactly 1.0 s and the spinner 50° further round.
        Run(2);
        Assert.Equal(angle, scene.spinner.transform.eulerAngles.y);
        Assert.True(scene.strayCamera.activeSelf);
        scene.popup.task_ok();
        Run(0.9f);
        Assert.True(scene.strayCamera.activeSelf);
        Run(0.1f);
        Assert.False(scene.strayCamera.activeSelf);
        Assert.Equal(angle + 50, scene.spinner.transform.eulerAngles.y, 2);
    }
}
