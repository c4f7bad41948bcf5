/*
 * Switches the character at index gameplay.count between its on-foot model and its vehicle model,
 * with matching cameras, controls and HUD icon. car_but is shown while on foot and robo_but while
 * in the vehicle, and quest_fisrt reads those buttons to tell which mode is active. car_on and
 * ply_on move the newly shown model to the hidden one's position and rotation and play a
 * two-second spark effect. Start and reseting both force the on-foot state.
 */
using UnityEngine;
using System.Collections;

public class tranfermation : MonoBehaviour {
	
	public GameObject[] player ;
    public GameObject[] Player_bike ;
	public GameObject palyer_Cam;
	public GameObject car_cam;
	public GameObject robo_but;
	public GameObject car_but ;
	public GameObject[] joystk;
    public GameObject bike_control;
    public GameObject cp_obj;
    public GameObject[] SP_ef_robo;
    public GameObject[] SP_car;
    public GameObject robo_H;
    public GameObject bike_H;
	// Use this for initialization
	void Start () 
	{
		

        // Every array here is indexed by gameplay.count, so each must have an element at that
        // index.
        SP_ef_robo[gameplay.count].SetActive(false);
        SP_car[gameplay.count].SetActive(false);
		player[gameplay.count].gameObject.SetActive (true);
        Player_bike[gameplay.count].gameObject.SetActive (false);
		palyer_Cam.gameObject.SetActive (true);
		car_cam.gameObject.SetActive (false);
        robo_H.SetActive (true);
		car_but.SetActive (true);
		robo_but.SetActive (false);
        bike_control.SetActive(false);
	}
    /// <summary>
    /// Called by quest_fisrt after a quest win. Unlike Start, it also re-enables the joystick and
    /// cp_obj that car_on hides.
    /// </summary>
    public void reseting()
    {

        robo_H.SetActive(true);
        bike_H.SetActive(false);
        SP_ef_robo[gameplay.count].SetActive(false);
        SP_car[gameplay.count].SetActive(false);
        player[gameplay.count].gameObject.SetActive(true);
        Player_bike[gameplay.count].gameObject.SetActive(false);
        palyer_Cam.gameObject.SetActive(true);
        car_cam.gameObject.SetActive(false);
        joystk[gameplay.count].SetActive(true);
        cp_obj.SetActive(true);
        car_but.SetActive(true);
        robo_but.SetActive(false);
        bike_control.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Re-syncs the buttons with whichever model is active. If both happen to be active, the
	/// vehicle branch runs last and wins.
	/// </summary>
	public void  sch()
	{
		
		if (player[gameplay.count].activeSelf == true) 
		{
			
			car_but.SetActive (true);
			robo_but.SetActive (false);
			
		}
        if (Player_bike[gameplay.count].activeSelf == true)
        {
			robo_but.SetActive (true);
			car_but.SetActive (false);
		}
	}
    /// <summary>
    /// The effect object stays on for two seconds of scaled time, so a paused game keeps it
    /// visible.
    /// </summary>
    IEnumerator sprk_time_car()
    {
        SP_car[gameplay.count].SetActive(true);
        yield return new WaitForSeconds(2.0f);
        SP_car[gameplay.count].SetActive(false);
    }
    IEnumerator Sprk_time_robo()
    {
        SP_ef_robo[gameplay.count].SetActive(true);
        yield return new WaitForSeconds(2.0f);
        SP_ef_robo[gameplay.count].SetActive(false);
    }
	public void car_on()
	{
        StartCoroutine(sprk_time_car());
        bike_H.SetActive (true);
        robo_H.SetActive (false);
		robo_but.SetActive (true);
		car_but.SetActive (false);
		// Copying the position and Euler angles makes the vehicle appear exactly where the on-foot
		// model stood.
		if(player[gameplay.count].activeSelf == true)//ply to car
		{
			
            player[gameplay.count].SetActive (false);
            palyer_Cam.SetActive (false);
			joystk[gameplay.count].SetActive(false);
            cp_obj.SetActive(false);
            bike_control.SetActive(true);
            Player_bike[gameplay.count].transform.position= player[gameplay.count].transform.position;
		
            Player_bike[gameplay.count].transform.eulerAngles=player[gameplay.count].transform.eulerAngles;
            Player_bike[gameplay.count].SetActive (true);
			car_cam.SetActive(true);
			return;
		}
        // Already in the vehicle: the states are re-applied so the vehicle and its camera stay
        // active.
        if (Player_bike[gameplay.count].activeSelf == true)//car to car ensure
		{
            Player_bike[gameplay.count].SetActive (true);
			car_cam.SetActive(true);
            player[gameplay.count].SetActive (false);
            palyer_Cam.SetActive(false);
			return;
		}
    
	}
	public void  ply_on()
	{
        StartCoroutine(Sprk_time_robo());
        bike_H.SetActive (false);
        robo_H.SetActive (true);
		car_but.SetActive (true);
		robo_but.SetActive (false);

		// car_cam being active is what marks the vehicle mode here, not Player_bike's own state.
		if(car_cam.activeSelf == true)//car to ply
		{
			
            player[gameplay.count].SetActive (true);
			palyer_Cam.SetActive(true);
			joystk[gameplay.count].SetActive(true);
            cp_obj.SetActive(true);
            bike_control.SetActive(false);
            // The on-foot model is placed at the vehicle's current pose before the vehicle is
            // hidden.
            player[gameplay.count].transform.position = Player_bike[gameplay.count].transform.position;
			
            player[gameplay.count].transform.eulerAngles=Player_bike[gameplay.count].transform.eulerAngles;
            Player_bike[gameplay.count].SetActive (false);
			car_cam.SetActive (false);
			return;
		}
        if (player[gameplay.count].activeSelf == true)//ply to ply
        {
            player[gameplay.count].SetActive (true);
            palyer_Cam.SetActive (true);
            Player_bike[gameplay.count].SetActive (false);
            car_cam.SetActive (false);
            return;
		}
    
	}

}
