/*
 * Builds one scene, optionally saves a starting quest before the first frame, then reads commands
 * from standard input until it ends. Each recognised command calls one game method or presses a
 * key, then runs one 0.1 s frame and prints a status line. Status reads the scene's fields afresh
 * each time, so the line reflects the state after that frame.
 */
using System;
using System.Linq;
using UnityEngine;

// The engine's part: builds the scene, runs frames of 0.1 s and turns each typed line into the
// player's input. An optional argument is a quest already saved under "Quest".
Scene scene = Scene.Build();
if (args.Length > 0)
{
    // A non-numeric argument makes int.Parse throw here, before any frame runs.
    PlayerPrefs.SetInt("Quest", int.Parse(args[0]));
}
// Host.Frame runs Start on every active behaviour that has not started yet, so the quest saved
// above has to be in PlayerPrefs before this call.
Host.Frame(0.1f);
Console.WriteLine(Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "ok": scene.popup.task_ok(); break;
        case "kill": scene.quest.targetKilled(scene.Enemy()); break;
        case "objective": scene.quest.objective(); break;
        case "win": scene.quest.Win_Fun(); break;
        // Only KeyCode names parse, ignoring case. Host.Press queues the key, so Input.GetKeyDown
        // sees it during the next frame only.
        case "key" when words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key): Host.Press(key); break;
        case "bike": scene.transfer.car_on(); break;
        case "robot": scene.transfer.ply_on(); break;
        case "spawn": scene.spawner.Spwan_fun(); break;
        case "next": scene.popup.next_quest(); break;
        // The frame count is Math.Round(seconds × 10): "wait 1.5" runs 15 frames, and "wait 0.04"
        // runs none. The frame after the switch still runs either way.
        case "wait" when words.Length > 1 && float.TryParse(words[1], out float seconds):
            for (int i = 0; i < Math.Round(seconds * 10); i++)
            {
                Host.Frame(0.1f);
            }
            break;
        default:
            Console.WriteLine("commands: ok, kill, objective, win, key X, bike, robot, spawn, next, wait S");
            // continue skips the closing frame and status line. An unknown command, a malformed
            // key or wait, or a blank line (FirstOrDefault gives null) therefore changes nothing.
            continue;
    }
    Host.Frame(0.1f);
    Console.WriteLine(Status());
}

string Status()
{
    quest_fisrt quest = scene.quest;
    Popup_script popup = scene.popup;
    // Lists the open panels in a fixed order: task, win, rate, end.
    string[] panels = new[] { ("task", popup.task_popup), ("win", popup.winpanal), ("rate", popup.rate_us), ("end", popup.end) }
        .Where(panel => panel.Item2.activeSelf).Select(panel => panel.Item1).ToArray();
    // Only the selected character's animation and cameras are reported, indexed by gameplay.count.
    Animation animation = scene.robots[gameplay.count].GetComponent<Animation>();
    bool rotating = popup.rota_cam[gameplay.count].activeSelf || popup.rota_cam_car[gameplay.count].activeSelf;
    // car_but is shown while the robot is driven (ply_on shows it and car_on hides it, as the
    // tests check), so it names the current mode. zone is -1 when no enemy zone is active. spin is
    // taken modulo 360 because Transform.Rotate adds degrees without wrapping.
    return $"quest {quest.Qid} | goal {quest.AllQ[quest.Qid].counter.text} | score {quest.AllQ[quest.Qid].EP.text}"
        + $" | time {Time.timeScale} | panels {(panels.Length > 0 ? string.Join(",", panels) : "none")}"
        + $" | {(scene.transfer.car_but.activeSelf ? "robot" : "bike")} | zone {Array.FindIndex(scene.controller.zone_enemy, zone => zone.activeSelf)}"
        + $" | anim {new[] { "celebration", "hook" }.FirstOrDefault(animation.IsPlaying) ?? "-"} | camera {(rotating ? "rotating" : "still")}"
        + $" | civilians {Host.scene.Count(go => go.name == "civilian(Clone)")} | spin {scene.spinner.transform.eulerAngles.y % 360:0.#}"
        + $" | stray camera {(scene.strayCamera.activeSelf ? "on" : "off")} | level {Application.loadedLevelName ?? "-"}";
}
