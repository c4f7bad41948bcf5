/*
 * Runs the quest sequence. At startup it reads the saved quest index and shows that quest's task
 * popup with time paused. Each kill reported to targetKilled adds 20 points to QuestExpShown, and
 * once the current quest's QuestExp goal is reached it plays a hook animation, queues an
 * interstitial ad and starts win(). win() pauses scoring for a six-second rotating-camera
 * celebration. It then shows the win panel, pauses time, advances Qid and resets the player to
 * on-foot through tranfermation. Popup_script, quest_controlar and tranfermation must sit on the
 * same GameObject, because every access goes through GetComponent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;


public class quest_fisrt : MonoBehaviour
{
    /// <summary>
    /// Points earned in the current quest. Kills and objective() raise it, Update clamps it to the
    /// quest's QuestExp, and win() sets it back to zero.
    /// </summary>
    public int QuestExpShown;
    public quest_fisrt Qf;
    public   int Qid;
    bool roti_cam;
    bool roti_cam_car;
    /// <summary>
    /// True during the six seconds between the start of win() and the win panel, so targetKilled
    /// ignores scoring then.
    /// </summary>
    bool celebrating;
    public GameObject[] ply;
    public Animator anim;
    /// <summary>
    /// One entry per quest, indexed by Qid. Its counter and EP texts show the goal and the current
    /// score.
    /// </summary>
    public allquest[] AllQ = new allquest[10];
    Happy_level HP;
    public quest_controlar QC;
    public moving MO;
    public AudioClip Suc;

    public InterstitialAdTest fbads;

    [System.Serializable]
    public class allquest
    {
        public GameObject target ;
        public int QuestExp;
        public string Statement;
        public Text counter;
        public int Quest_;
        public Text EP;
        public int zone_emeny;
    }

    // Use this for initialization

    void Start()
    {
        fbads = FindObjectOfType(typeof(InterstitialAdTest)) as InterstitialAdTest;

        MO = FindObjectOfType(typeof(moving)) as moving;
        // Start uses quest_controlar straight away to switch on enemy zone 1, so the component
        // must exist here.
        QC = GetComponent<quest_controlar>();
        QC.zone_enemy [1].SetActive (true);
        anim = GetComponent<Animator>();
        Screen.orientation = ScreenOrientation.Landscape;
        GetComponent<Popup_script>().task_popup.gameObject.SetActive(true);
        HP = FindObjectOfType(typeof(Happy_level)) as Happy_level;
        // The quest index comes from PlayerPrefs key "Quest" and reads as 0 if never saved.
        // startQuest maps it through AllQ[..].Quest_ to the actual Qid.
        startQuest(PlayerPrefs.GetInt("Quest"));


        //ads
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        AdManager.instance.HideBanner();
        // Ad SDKs are initialised and interstitials preloaded here, so the Add1 to Add5 coroutines
        // have something ready to show later.
        AdManager.instance.Init(Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
        AdManager.instance.LoadInterstitial();
        AdManager.instance.LoadAndShowBanner();
      
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID" , HeyzapAds.FLAG_NO_OPTIONS);
        AppLovin.SetSdkKey(Adpack.apploving);
        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.PreloadInterstitial();
        fbads.LoadInterstitial();


    }

    public void startQuest(int questNum)
    {

        GetComponent<quest_controlar>().zones();
        // Qid is taken from the entry's Quest_ field, not from questNum directly, so
        // AllQ[n].Quest_ must itself be a valid AllQ index.
        Qid = AllQ[questNum].Quest_;
        Screen.lockCursor = false;
        QuestExpShown = 0;
        AllQ[Qid].counter.text = AllQ[Qid].QuestExp.ToString();
        AllQ[Qid].EP.text = QuestExpShown.ToString();
        GetComponent<Popup_script>().task_popup.gameObject.SetActive(true);
        // Setting timeScale to 0 freezes the game behind the task popup. WaitForSeconds in
        // maincamFault uses scaled time, so that coroutine waits until time resumes.
        Time.timeScale = 0;

        Qf = GetComponent<quest_fisrt>();
        StartCoroutine(maincamFault());
    }

    IEnumerator maincamFault()
    {
        yield return new WaitForSeconds(1);
        // After a one-second game-time delay, a scene object named "MainCamC(Clone)" is disabled
        // if one exists. Without it the code does nothing.
        GameObject mainCamClone = GameObject.Find("MainCamC(Clone)");
        if (mainCamClone)
        {
            mainCamClone.SetActive(false);
        }
    }

    /// <summary>
    /// Add1 to Add5 each wait 1.5 s of scaled time and only act on an Android device build. Editor
    /// and other platforms show nothing.
    /// </summary>
    IEnumerator Add1()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            // Unity Ads is preferred when ready; otherwise AdManager's preloaded interstitial is
            // shown.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else
            {
                AdManager.instance.ShowInterstitial();
            }
        }
    }
    IEnumerator Add2()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            fbads.ShowInterstitial();

        }

    }
    IEnumerator Add3()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();

            }

        }

    }
    IEnumerator Add4()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else
            {
                HZInterstitialAd.Show();
            }

        }
    }



    IEnumerator Add5()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            fbads.ShowInterstitial();

        }
    }
    void Update()
    {
        if (GetComponent<Popup_script>().SS == true)
        {

            print("Update may qid" + GetComponent<Popup_script>().SS);

            //kyun 1 minus karen ga Qid sy 
            //q 10 wali quest start nahe hotee

            Qid = Qid - 1;


        }

        // Texts are refreshed every frame, so any change to QuestExpShown appears on the HUD with
        // no extra call.
        AllQ[Qid].counter.text = AllQ[Qid].QuestExp.ToString();
        AllQ[Qid].EP.text = QuestExpShown.ToString();
        // The X key forces win() for the current quest without checking the score.
        if (Input.GetKeyDown(KeyCode.X))
        {
            print(Qid);
            StartCoroutine(win());
        }

        // Clamp: the displayed score cannot exceed the goal, e.g. goal 50 with score 60 shows 50.
        if (AllQ[Qid].QuestExp < QuestExpShown)
        {
            QuestExpShown = AllQ[Qid].QuestExp;

        }
        // These flags are set by win() and drive the celebration camera every frame until win()
        // clears them after six seconds.
        if (roti_cam == true)
        {
            GetComponent<Popup_script>().rotation();
        }
        if (roti_cam_car == true)
        {
            GetComponent<Popup_script>().Rotation_car_cam();
        }

    }
    public void objective()
    {

        // Only targets tagged "emeny" give points here; a missing target just logs a message.
        if (!AllQ[Qid].target)
        {
            print("please assign targets  ");
        }

        else if (AllQ[Qid].target.gameObject.tag == "emeny")
        {
            QuestExpShown = QuestExpShown + 20;


        }

    }


    public void targetKilled(GameObject obj)
    {
        // The minimap marker is removed before the celebrating check, so kills during the
        // celebration still lose their marker.
        if (obj.GetComponent<bl_MiniMapItem>())
        {
            obj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }
        // win() zeroes the score at once but Qid only advances 6 s later, so kills during the
        // celebration are not scored and cannot win the same quest again.
        if (celebrating)
        {
            return;
        }
        QuestExpShown = QuestExpShown + 20;

        // Each quest index has its own branch that picks the ad coroutine. Example: with QuestExp
        // 60, the third kill makes the score 20, 40, then 60, and this test passes.
        if (Qid == 0 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add1());
            StartCoroutine(wiat());  StartCoroutine(win());

        }

        if (Qid == 1 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            cle();
            StartCoroutine(Add2());
            StartCoroutine(wiat());  StartCoroutine(win());
           
        }
        // Quest 2 also opens the rate-us panel alongside the win sequence.
        if (Qid == 2 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add3());
            StartCoroutine(wiat());
             StartCoroutine(win());
            GetComponent<Popup_script>().rate_us.gameObject.SetActive(true);
         
        }
        if (Qid == 3 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add4());
            StartCoroutine(win());

        }
        if (Qid == 4 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add5());
            StartCoroutine(win());

        }


        if (Qid == 5 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add1());
            StartCoroutine(win());

        }

        if (Qid == 6 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            cle();
            StartCoroutine(Add2());
            StartCoroutine(win());
         
           
        }
        if (Qid == 7 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            cle();
            StartCoroutine(Add3());
            StartCoroutine(win());
          
        }
        if (Qid == 8 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            StartCoroutine(Add4());
            StartCoroutine(win());
           
        }
        if (Qid == 9 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            cle();
            // The last quest shows the end panel and loads the "Happy_Level" scene in the same
            // call, without waiting for win()'s delay.
            GetComponent<Popup_script>().end.gameObject.SetActive(true);// end mission screen active kr dena
            StartCoroutine(win());
            Application.LoadLevel("Happy_Level"); 



        }







    }



    /// <summary>
    /// Only waits two seconds; callers start it and do not wait on its result.
    /// </summary>
    IEnumerator wiat()
    {

        yield return new WaitForSeconds(2.0f);




    }
    /// <summary>
    /// Unlike targetKilled, quests 0 to 5 here need the score to exceed the goal strictly, while 6
    /// to 11 accept reaching it.
    /// </summary>
    public void Win_Fun()
    {
        if (Qid == 0 && QuestExpShown > AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());
        }

        if (Qid == 1 && QuestExpShown > AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());
        }
        if (Qid == 2 && QuestExpShown > AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());
        }
        if (Qid == 3 && QuestExpShown > AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());
        }
        if (Qid == 4 && QuestExpShown > AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());
        }
        if (Qid == 5 && QuestExpShown > AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());

        }

        if (Qid == 6 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());


        }
        if (Qid == 7 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());
        }
        if (Qid == 8 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());
        }
        if (Qid == 9 && QuestExpShown >= AllQ[Qid].QuestExp)
        {
            StartCoroutine(win());
        }
        if (Qid == 10 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());
        }
        if (Qid == 11 && QuestExpShown >= AllQ[Qid].QuestExp)
        {

            StartCoroutine(win());
        }

    }
    public void cle()
    {

        StartCoroutine(ok());

    }
    /// <summary>
    /// Plays the "hook" clip on the character at index gameplay.count after 1.5 s of scaled time.
    /// That object needs an Animation component holding that clip.
    /// </summary>
    IEnumerator ok()
    {
        yield return new WaitForSeconds(1.5f);
        ply[gameplay.count].GetComponent<Animation>().Play("hook");
    }
    IEnumerator win()
    {
        // Zeroing first means later kills start from 0, and the celebrating flag keeps them from
        // scoring until the quest advances.
        QuestExpShown = 0;
        celebrating = true;
        // car_but is visible while on foot and robo_but while in the vehicle, so these checks pick
        // which rotating camera spins.
        if (GetComponent<tranfermation>().car_but.activeSelf == true)
        {
            roti_cam = true;

        }
        if (GetComponent<tranfermation>().robo_but.activeSelf == true)
        {
            roti_cam_car = true;
        }

        if (GetComponent<tranfermation>().car_but.activeSelf == true)
        {
            GetComponent<Popup_script>().rota_cam[gameplay.count].SetActive(true);
            GetComponent<Popup_script>().main_cam.SetActive(false);
            MO.Cele();
        }
        if (GetComponent<tranfermation>().robo_but.activeSelf == true)
        {
            GetComponent<Popup_script>().rota_cam_car[gameplay.count].SetActive(true);
            GetComponent<Popup_script>().main_cam_car.SetActive(false);
           
        }
// Scaled time; because startQuest and the win panel set timeScale to 0, this only elapses while
// the game runs.
yield return new WaitForSeconds (6.0f);
        roti_cam_car = false;
        roti_cam = false;
        celebrating = false;


        GetComponent<quest_controlar>().zones();
        GetComponent<Popup_script>().winpanal.gameObject.SetActive(true);
   
     
        Time.timeScale = 0;

        // Qid moves to the next quest only after the delay, so targetKilled keeps testing the old
        // quest until then.
        Qid++;
        GetComponent<Popup_script>().rota_cam[gameplay.count].SetActive(false);
        GetComponent<Popup_script>().main_cam.SetActive(true);


        if (GetComponent<Popup_script>().SS == true)
        {
            print("Player.int true wala ");

        }
        if (GetComponent<Popup_script>().SS == false)
        {
            print("player.int false wala ");

        }

        // reseting puts the player back on foot, matching the on-foot main camera restored just
        // above.
        GetComponent<tranfermation>().reseting();
    }



}
