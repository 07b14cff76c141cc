/*
 * Runs the race scene's HUD and session state for the saved Mode: 0 is a timed run where GameTimer
 * drains health each second, and 1 is a race against an opponent. Awake finds the player so that
 * Start can record its starting point and set panels and texts for the mode. Each physics step
 * measures distance from that point, shows win or lose panels from RouteTriggerGOScript's static
 * flags, refreshes the stat texts, and starts the 3D score popup when a side-ray script raises
 * isScoreIncrement.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityStandardAssets.Utility;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MiscManager : MonoBehaviour
{
    //Win and lose panel
    public GameObject WinPanel;
    public GameObject LosePanel;

    public GameObject CollisionPanel;
    public GameObject mYcAR;
    public GameObject SettingPanel;
    public GameObject pausePanel;
    public GameObject TimerIcon;
    public GameObject HealthIcon;
    public GameObject NoInRaceGO;

    private int camerasPosNo;
    private Vector3 Startingpt;
    /// <summary>
    /// Straight-line distance from the starting point, recomputed every physics step and reset in
    /// Start; it is static so CreateCoins and other scripts can read it.
    /// </summary>
    public static float dis = 0;

    /// <summary>
    /// The side-ray scripts set this to the saved total after a near miss, not to the points just
    /// gained, and the popup shows this value.
    /// </summary>
    public static float score;
    public TextMesh Score3Dtext;
    public  Text TimerText;
    public bool isCountDown;
    public static bool isScoreIncrement;
    public Transform CoinsPrefab;
    public GameObject XOpponentEnable;
    public GameObject PumpsGO;

    /// <summary>
    /// Countdown seconds for mode 0; each GameTimer call shows the value, drains health and
    /// subtracts one until it reaches zero.
    /// </summary>
    public int TimerValue = 240;
    //coin Text
    public Text NEARMISStxt, MAXDISTANCEtxt, MAXSPEEDtxt, COINStxt;
    public Text NEARMISStxt_L, MAXDISTANCEtxt_L, MAXSPEEDtxt_L, COINStxt_L;

    public bool isAdShow;

    void Awake()
    {

       
        // Done in Awake so that mYcAR is set before Start reads its position as the starting
        // point.
        mYcAR = GameObject.FindGameObjectWithTag("Player").gameObject;

    }

    public static void ShowMyVideoAd()
    {
        if (Advertisement.IsReady())
        {
            // Show the ad:
            Advertisement.Show("video");
        }
    }

    void Start()
    {
        isAdShow = false;
        isCountDown = false;

        dis = 0;
        camerasPosNo = 0;

        // Time.timeScale is global and survives scene loads, so a pause or slowdown from a
        // previous session would otherwise carry into this one.
        Time.timeScale = 1f;
        WinPanel.SetActive(false);
        LosePanel.SetActive(false);
        CollisionPanel.SetActive(false);

        Startingpt = mYcAR.GetComponent<Transform>().position;

        TimerText.text = TimerValue.ToString();
        pausePanel.SetActive(false);
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            // The first tick comes after 3 s, then one every second; InvokeRepeating follows
            // scaled time, so pausing at timeScale 0 also halts the countdown.
            InvokeRepeating("GameTimer", 3,1);
        }

        Score3Dtext = GameObject.Find("Coins3DText").GetComponent<TextMesh>();

        NEARMISStxt.text = " ";
        MAXDISTANCEtxt.text = " ";
        MAXSPEEDtxt.text = " ";
        COINStxt.text = " ";

        NEARMISStxt_L.text = " ";
        MAXDISTANCEtxt_L.text = " ";
        MAXSPEEDtxt_L.text = " ";
        COINStxt_L.text = " ";

        Score3Dtext.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            XOpponentEnable.SetActive(true);
            PumpsGO.SetActive(false);
            TimerIcon.SetActive(false);
            HealthIcon.SetActive(false);
            NoInRaceGO.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Mode") == 0)
        {
            PumpsGO.SetActive(true);
            NoInRaceGO.SetActive(false);
            XOpponentEnable.SetActive(false);
            TimerIcon.SetActive(true);
            HealthIcon.SetActive(true);
        }
    }

    public void CreateCoins()
    {
        // Integer Random.Range excludes its maximum, so x is a whole number from -10 to 9; z is
        // dis plus 500.
        Instantiate(CoinsPrefab, new Vector3(UnityEngine.Random.Range(-10, 10), 7, dis + 500), Quaternion.identity);
    }

    public void Mode_Setter()
    {
        // Toggles between 0 and 1; any other stored value becomes 0.
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            PlayerPrefs.SetInt("Mode", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Mode", 0);
        }
    }
    void GameTimer()
    {
        TimerText.text = TimerValue.ToString();
        int CarNumber = PlayerPrefs.GetInt("MyCar");
        float PlayerHealthTime;

        // Health lost per tick rises with car index: car 0 loses 1.25 a second, car 4 loses 4, and
        // any other index loses 5.
        if (CarNumber == 0)
        {
            PlayerHealthTime = 1.25f;
        }
        else if (CarNumber == 1)
        {
            PlayerHealthTime = 2.0f;
        }
        else if (CarNumber == 2)
        {
            PlayerHealthTime = 2.86f;
        }
        else if (CarNumber == 3)
        {
            PlayerHealthTime = 3.33f;
        }
        else if (CarNumber == 4)
        {
            PlayerHealthTime = 4f;
        }
        else
        {
            PlayerHealthTime = 5f;
        }
        // At zero the timer stops and health no longer drains; the text keeps showing 0.
        if (TimerValue > 0)
        {
            withoutPhyScript.PlayerHealth -= PlayerHealthTime;
            if (withoutPhyScript.PlayerHealth <= 0)
            {
                Time.timeScale = 0.3f;
            }
            TimerValue--;
        }
        else
        {
            TimerValue = 0;
        }
    }

    public void CameraMethod()
    {
        camerasPosNo++;

        if (camerasPosNo > 1)
        {
            camerasPosNo = 0;
        }
        CameraPosition(camerasPosNo);
    }

    void CameraPosition(int i)
    {
        if (i == 0)
        {
            Camera.main.GetComponent<SmoothFollow>().height = 10.44f;
            Camera.main.GetComponent<SmoothFollow>().distance = 36.89f;
        }

        if (i == 1)
        {
            Camera.main.GetComponent<SmoothFollow>().height = 29.4f;
            Camera.main.GetComponent<SmoothFollow>().distance = 41.2f;
        }
    }

    public void CarSel_Scene()
    {
        SceneManager.LoadScene(2);
    }

    public void HomeButton()
    {
        SceneManager.LoadScene(0);
    }

    public void SettingButton()
    {
        SettingPanel.SetActive(true);
        Time.timeScale = 0.1f;
        isCountDown = false;
    }

    public void CloseSettingButton()
    {

        Time.timeScale = 1;
        SettingPanel.SetActive(false);
        isCountDown = true;
    }

    public void PausePlayBtn()
    {

        // These are exact comparisons, so while timeScale is 0.1 (settings open) or 0.3 (health
        // gone) this button does nothing.
        if (Time.timeScale == 1)
        {
            pausePanel.SetActive(true);
            Time.timeScale = 0;
            DorbeVan.ShowInterstitial();
        }
        else if (Time.timeScale == 0)
        {
            pausePanel.SetActive(false);
            Time.timeScale = 1;
        }
        
    }
    
    void FixedUpdate()
    {
       
        // This is straight-line distance, so a winding route reports less than the distance
        // actually driven.
        dis = Vector3.Distance(mYcAR.transform.position, Startingpt);

        
        // Win level
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            if (RouteTriggerGOScript.IsFinishLevel)
            {
                WinPanel.SetActive(true);
            }
            else
            {
                WinPanel.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            if (RouteTriggerGOScript.IsWon)
            {
                WinPanel.SetActive(true);
                // Lerp clamps t to 1, and at Unity's default 0.02 s physics step 50 × 0.02 is 1,
                // so time stops in one step; once timeScale is 0, FixedUpdate stops being called.
                Time.timeScale = Mathf.Lerp(Time.timeScale, 0, 50 * Time.deltaTime);
            }
            else if (RouteTriggerGOScript.IsLose)
            {
                LosePanel.SetActive(true);
                Time.timeScale = Mathf.Lerp(Time.timeScale, 0, 50 * Time.deltaTime);
            }
        }

        //Text
        
        string nearmist = RightSideRay.NoOfNearMisses.ToString();
        string MaxDis = ((int)(dis / 1000)).ToString() + "KM";
        NEARMISStxt.text = nearmist;
        MAXDISTANCEtxt.text = MaxDis;
        

        NEARMISStxt_L.text = nearmist;
        MAXDISTANCEtxt_L.text = MaxDis;

        string coin = PlayerPrefs.GetInt("Score").ToString();
        COINStxt.text = coin;
        COINStxt_L.text = coin;

        // The label comes from the car index, not the measured speed: car 2 shows (1 + 2) × 45 =
        // 135KM/Hr.
        string maxspeed = ((1 + PlayerPrefs.GetInt("MyCar")) * 45).ToString() + "KM/Hr";
        MAXSPEEDtxt.text = maxspeed;
        MAXSPEEDtxt_L.text = maxspeed;

        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            // Health is re-checked every step in mode 0, so isPlayerDead follows it and turns
            // false again whenever health is above zero.
            if (withoutPhyScript.PlayerHealth <= 0)
            {
                withoutPhyScript.isPlayerDead = true;
            }
            else
            {
                withoutPhyScript.isPlayerDead = false;
            }
            if (withoutPhyScript.isPlayerDead || withoutPhyScript.PlayerHealth <= 0)
            {
                LosePanel.gameObject.SetActive(true);
                Time.timeScale = 0.3f;
            }
        }
        
        // While the flag stays true, each physics step starts another Show3DText_CR; the first to
        // finish hides the text and clears the flag, and the next step then stops all of them by
        // name.
        if (isScoreIncrement)
        {
            StartCoroutine("Show3DText_CR");
        }
        else
        {
            StopCoroutine("Show3DText_CR");
        }
    }

    IEnumerator Show3DText_CR()
    {
        Score3Dtext.text = score.ToString();
        Score3Dtext.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.75f);
        Score3Dtext.gameObject.SetActive(false);
        isScoreIncrement = false;
        yield return null;
    }
}
