using UnityEngine;

/// <summary>
/// The task, win, rate-us and end panels, the cameras that quest_fisrt switches, and the panels'
/// buttons.
/// </summary>
public class Popup_script : MonoBehaviour
{
    public GameObject task_popup;
    public GameObject rate_us;
    public GameObject end;
    public GameObject winpanal;
    public GameObject main_cam;
    public GameObject main_cam_car;
    public GameObject[] rota_cam;
    public GameObject[] rota_cam_car;
    public bool SS;

    /// <summary>
    /// Turns the celebration camera about Y at 50 degrees a second of game time.
    /// </summary>
    public void rotation()
    {
        rota_cam[gameplay.count].transform.Rotate(new Vector3(0, 50, 0) * Time.deltaTime);
    }
    public void Rotation_car_cam()
    {
        rota_cam_car[gameplay.count].transform.Rotate(new Vector3(0, 50, 0) * Time.deltaTime);
    }
    /// <summary>
    /// The task popup's button: hides it and lets game time run again.
    /// </summary>
    public void task_ok()
    {
        task_popup.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// The win panel's button: saves the quest that win() moved Qid on to and starts it.
    /// </summary>
    public void next_quest()
    {
        quest_fisrt quest = GetComponent<quest_fisrt>();
        winpanal.SetActive(false);
        PlayerPrefs.SetInt("Quest", quest.Qid);
        quest.startQuest(quest.Qid);
    }
}
