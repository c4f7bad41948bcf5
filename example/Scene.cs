/*
 * Builds a fresh game scene entirely in code. It resets the host, saved prefs, time scale and
 * platform, then puts the quest, zone controller, popup and transfer components on one "mission"
 * object. It wires every field they read to newly created objects. Quest slots get targets tagged
 * "emeny" and cycle through three enemy zones. The per-character arrays (robots, bikes, cameras,
 * sparks, joysticks) hold two entries each, so gameplay.count must be 0 or 1. Enemy makes a
 * killable target on demand.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects and components that the game's scene would hold, with the fields that the Inspector
/// fills. Build empties the engine stand-in first, so each call starts a new game.
/// </summary>
public class Scene
{
    public quest_fisrt quest;
    public quest_controlar controller;
    public Popup_script popup;
    public tranfermation transfer;
    public respwaning spawner;
    public Rotate spinner;
    public GameObject[] robots;
    public GameObject[] bikes;
    public GameObject strayCamera;

    public static Scene Build()
    {
        // Host.Reset leaves Time.timeScale alone. A previous game can end with it at 0 (the tests
        // see 0 while the task popup is open), so it is set back to 1 just below.
        Host.Reset();
        // Clearing prefs drops any saved quest. Callers therefore save "Quest" after Build and
        // before the first frame, as Program and the tests' Begin do.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        // The tests expect ad calls on Android and none on LinuxPlayer, so Build defaults to
        // Android and the tests override it afterwards.
        Application.platform = RuntimePlatform.Android;
        Scene scene = new Scene();

        GameObject mission = new GameObject("mission");
        // Sharing one object lets Popup_script and quest_controlar reach quest_fisrt through
        // GetComponent.
        scene.quest = mission.AddComponent<quest_fisrt>();
        scene.controller = mission.AddComponent<quest_controlar>();
        scene.popup = mission.AddComponent<Popup_script>();
        scene.transfer = mission.AddComponent<tranfermation>();
        mission.AddComponent<Animator>();

        // Three zones, matching the i % 3 below.
        scene.controller.zone_enemy = Objects("enemy zone", 3, false);
        // AllQ's length comes from quest_fisrt itself. Each slot needs 100 experience, and quest i
        // uses zone i % 3: quest 4 uses zone 1.
        for (int i = 0; i < scene.quest.AllQ.Length; i++)
        {
            GameObject target = new GameObject("target " + i);
            target.tag = "emeny";
            scene.quest.AllQ[i] = new quest_fisrt.allquest
            {
                target = target,
                QuestExp = 100,
                Statement = "Clear enemy zone " + i % 3,
                counter = new GameObject("goal text " + i).AddComponent<Text>(),
                Quest_ = i,
                EP = new GameObject("score text " + i).AddComponent<Text>(),
                zone_emeny = i % 3,
            };
        }

        // Every robot and bike starts inactive. Only the robot picked on the line below is
        // switched on.
        scene.robots = Objects("robot", 2, false);
        scene.bikes = Objects("bike", 2, false);
        for (int i = 0; i < scene.robots.Length; i++)
        {
            scene.robots[i].AddComponent<moving>();
            scene.robots[i].AddComponent<Animation>();
        }
        // gameplay.count is static and Build does not reset it, so a value above 1 set elsewhere
        // would index past these arrays.
        scene.robots[gameplay.count].SetActive(true);
        scene.quest.ply = scene.robots;

        tranfermation transfer = scene.transfer;
        transfer.player = scene.robots;
        transfer.Player_bike = scene.bikes;
        transfer.palyer_Cam = new GameObject("player camera");
        transfer.car_cam = new GameObject("bike camera");
        transfer.robo_but = new GameObject("robot button");
        transfer.car_but = new GameObject("bike button");
        // The joysticks start active. The tests expect car_on to hide them and ply_on to show them
        // again.
        transfer.joystk = Objects("joystick", 2, true);
        transfer.bike_control = new GameObject("bike control");
        transfer.cp_obj = new GameObject("cp_obj");
        transfer.SP_ef_robo = Objects("robot sparks", 2, false);
        transfer.SP_car = Objects("bike sparks", 2, false);
        transfer.robo_H = new GameObject("robot HUD");
        transfer.bike_H = new GameObject("bike HUD");

        Popup_script popup = scene.popup;
        popup.task_popup = new GameObject("task panel");
        // The win, rate-us and end panels start hidden. task_popup is created active, as
        // GameObject's constructor leaves it.
        popup.winpanal = Objects("win panel", 1, false)[0];
        popup.rate_us = Objects("rate-us panel", 1, false)[0];
        popup.end = Objects("end panel", 1, false)[0];
        popup.main_cam = transfer.palyer_Cam;
        popup.main_cam_car = transfer.car_cam;
        popup.rota_cam = Objects("rotating camera", 2, false);
        popup.rota_cam_car = Objects("rotating bike camera", 2, false);

        // An active object carrying InterstitialAdTest, whose ShowInterstitial prints the Facebook
        // ad line that one win test looks for.
        new GameObject("ads").AddComponent<InterstitialAdTest>();
        scene.spawner = new GameObject("spawner").AddComponent<respwaning>();
        // Five active spawn points at x = 0, 10, 20, 30, 40 and z = 5. The tests match each
        // civilian's x against the point they expect.
        scene.spawner.civispwn = Objects("spawn point", 5, true);
        for (int i = 0; i < scene.spawner.civispwn.Length; i++)
        {
            scene.spawner.civispwn[i].transform.position = new Vector3(10 * i, 0, 5);
        }
        // The civilian template stays in the scene. Instantiate names its copies
        // "civilian(Clone)", the name Status and the tests count.
        scene.spawner.repseanobj = new GameObject("civilian");
        scene.spinner = new GameObject("spinner").AddComponent<Rotate>();
        // The name is the one an instantiated camera would get. The tests expect it switched off
        // after one second of running game time.
        scene.strayCamera = new GameObject("MainCamC(Clone)");
        return scene;
    }

    /// <summary>
    /// An enemy of the active zone, with its minimap marker.
    /// </summary>
    public GameObject Enemy()
    {
        // Uses the same "emeny" tag as the quest targets. The marker lets a test check that a kill
        // removes it.
        GameObject enemy = new GameObject("enemy");
        enemy.tag = "emeny";
        enemy.AddComponent<bl_MiniMapItem>();
        return enemy;
    }

    /// <summary>
    /// Each object is named "name i" with its index, and all share the given active state.
    /// </summary>
    static GameObject[] Objects(string name, int count, bool active)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = new GameObject(name + " " + i);
            objects[i].SetActive(active);
        }
        return objects;
    }
}
