using UnityEngine;

/// <summary>
/// Turns on the enemy zone of the saved quest and every other zone off.
/// </summary>
public class quest_controlar : MonoBehaviour
{
    public GameObject[] zone_enemy;

    /// <summary>
    /// Reads the quest saved under "Quest", because startQuest calls this before it sets Qid.
    /// </summary>
    public void zones()
    {
        int zone = GetComponent<quest_fisrt>().AllQ[PlayerPrefs.GetInt("Quest")].zone_emeny;
        for (int i = 0; i < zone_enemy.Length; i++)
        {
            zone_enemy[i].SetActive(i == zone);
        }
    }
}
