/*
 * Plays the race scene that Program.BuildRaceScene builds and checks the player's car, the rival,
 * near misses, the HUD, the finish trigger and the tiger. These tests use its three arguments as
 * the mode (0 a timed run, 1 a race against a rival), the player's car index and the distance of
 * the finish. Speeds follow the car index: 45 units a second for car 0, 90 for car 1 and 135 for
 * car 2. State is read from static fields such as withoutPhyScript.PlayerHealth and
 * RightSideRay.NoOfNearMisses, from PlayerPrefs and from Time.timeScale. SceneTest resets only
 * PlayerPrefs and the time scale, so a test sets a static field itself when it depends on its
 * start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>
/// The race scene as the start builds it, without its traffic unless a test adds some.
/// </summary>
public class RaceTests : SceneTest
{
    static Transform Player()
    {
        return GameObject.FindGameObjectWithTag("Player").transform;
    }

    [Fact]
    public void PlayersCar_DrivesAtMaxSpeed_SteersWithTheHorizontalAxis_StartsWithFullHealth()
    {
        // Zeroed first so the 100 below can only come from the car's own setup.
        withoutPhyScript.PlayerHealth = 0;
        PlayerPrefs.SetInt("MyCar", 1);
        var car = new GameObject("Player").AddComponent<withoutPhyScript>().transform;
        Engine.Run(1);
        Assert.Equal(100, withoutPhyScript.PlayerHealth);
        var start = car.position;
        Axis("Horizontal", -0.5f);
        Seconds(1);
        // Car 1 covers 90 in 50 steps. At an axis of -0.5 it also moves 45 to the left, half its
        // forward speed.
        Assert.Equal(90, car.position.z - start.z, 3);
        Assert.Equal(-45, car.position.x - start.x, 3);
    }

    [Fact]
    public void TimedRun_CountsDownAfterThreeSeconds_DrainsHealthByCar_WinsAtTheFinish_LosesAtNoHealth()
    {
        var hud = Program.BuildRaceScene(0, 2, 1000);
        var rival = GameObject.FindGameObjectWithTag("Xcar").GetComponent<OpponentCarRaceScript>();
        // 2.9 s is 145 steps, just before the start at 3 s, so the clock has not moved yet.
        Seconds(2.9f);
        Assert.True(hud.PumpsGO.activeSelf && hud.TimerIcon.activeSelf && hud.HealthIcon.activeSelf);
        Assert.False(hud.NoInRaceGO.activeSelf || rival.gameObject.activeSelf || rival.ForeplayTimer.activeSelf);
        Assert.Equal("240", hud.TimerText.text);
        Assert.Equal(100, withoutPhyScript.PlayerHealth);

        Seconds(2);
        Assert.Equal("239", hud.TimerText.text);
        Assert.Equal(100 - 2 * 2.86f, withoutPhyScript.PlayerHealth, 3);
        Assert.False(hud.WinPanel.activeSelf || hud.LosePanel.activeSelf);

        // Car 2 covers 135 units a second, so it reaches the finish at 1000 within 7.5 s.
        Seconds(3);
        Assert.True(hud.WinPanel.activeSelf);
        Assert.Equal(20000, PlayerPrefs.GetInt("Score"));
        Assert.Equal("20000", hud.COINStxt.text);

        // With the win panel still up, dropping health to 1 and letting it drain still brings the
        // lose panel, with time slowed to 0.3 rather than stopped.
        withoutPhyScript.PlayerHealth = 1;
        Seconds(1);
        Assert.True(hud.LosePanel.activeSelf);
        Assert.Equal(0.3f, Time.timeScale);
    }

    [Fact]
    public void Race_RivalWaitsOutItsCountdown_SidestepsACarAhead_FirstToTheFinishDecides()
    {
        // Mode 1 and car 0: a race against the rival, with the finish at 300.
        var hud = Program.BuildRaceScene(1, 0, 300);
        var rival = GameObject.FindGameObjectWithTag("Xcar").GetComponent<OpponentCarRaceScript>();
        rival.delayTime = 1;
        Program.Box("Traffic", "AICAR", new Vector3(8, 1, 15), new Vector3(2, 1, 4));
        Seconds(0.5f);
        Assert.True(rival.gameObject.activeSelf && rival.ForeplayTimer.activeSelf && hud.NoInRaceGO.activeSelf);
        Assert.False(hud.PumpsGO.activeSelf || hud.TimerIcon.activeSelf || hud.HealthIcon.activeSelf);
        // At 0.5 s the rival's one-second countdown still holds it at z 0, but it has already
        // moved sideways past x 8, the traffic box's x.
        Assert.Equal(0, rival.transform.position.z);
        Assert.True(rival.transform.position.x > 8);

        Seconds(1);
        Assert.False(rival.ForeplayTimer.activeSelf);
        Assert.True(rival.transform.position.z > 0);

        // The rival covers 285 units a second, the player 45: the rival is first.
        Seconds(1);
        // At 2.5 s the rival has driven about 1.5 s at 285 a second, past 300, while the player at
        // 45 a second is far short.
        Assert.True(hud.LosePanel.activeSelf);
        Assert.False(hud.WinPanel.activeSelf);
        // A lost race stops time fully, unlike the 0.3 of a lost timed run.
        Assert.Equal(0, Time.timeScale);
        // Putting the player on the finish once the rival has won must not also show a win.
        Player().position = new Vector3(0, 1, 300);
        Time.timeScale = 1;
        Engine.Run(1);
        Assert.False(hud.WinPanel.activeSelf);

        // A scene load clears the objects, as in SceneTest's constructor, so the next build starts
        // empty.
        SceneManager.LoadScene(3);
        // With the finish at 30, the player at 45 a second arrives within 1 s, before the rival.
        hud = Program.BuildRaceScene(1, 0, 30);
        Seconds(1);
        Assert.True(hud.WinPanel.activeSelf);
        Assert.False(hud.LosePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The rival reaching the finish after the player must not bring the lose panel.
        GameObject.FindGameObjectWithTag("Xcar").transform.position = new Vector3(8, 1, 30);
        Time.timeScale = 1;
        Engine.Run(1);
        Assert.False(hud.LosePanel.activeSelf);

        // Blocked by two cars in turn, the rival's second sidestep stops its first, so it moves back once.
        SceneManager.LoadScene(3);
        Program.BuildRaceScene(1, 0, 5000);
        rival = GameObject.FindGameObjectWithTag("Xcar").GetComponent<OpponentCarRaceScript>();
        // A ten-second countdown keeps the rival from driving forward, so only its sidesteps move
        // it.
        rival.delayTime = 10;
        var ahead = new[] { Program.Box("Traffic", "AICAR", new Vector3(8, 1, 15), new Vector3(2, 1, 4)), Program.Box("Traffic", "AICAR", new Vector3(12, 1, 15), new Vector3(2, 1, 4)) };
        Engine.Run(3);
        // The sidesteps are 4 each: 8 to 12 for the first car, then 12 to 16 for the second. The
        // interrupted first one goes back once, 16 to 12, and not on to 8.
        Assert.Equal(16, rival.transform.position.x, 3);
        foreach (var car in ahead) Object.Destroy(car);
        Seconds(6);
        Assert.Equal(12, rival.transform.position.x, 3);
    }

    [Fact]
    public void NearMisses_ScoreByCloseness_OncePerPass_OnBothSides_AndPopUpTheTotal()
    {
        var hud = Program.BuildRaceScene(0, 0, 5000);
        Engine.Run(1);
        // Twenty long and set at the player's z, the box lies alongside the player on the left,
        // 1.5 off centre.
        var car = Program.Box("Traffic", "AICAR", new Vector3(-1.5f, 1, Player().position.z), new Vector3(2, 1, 20));
        Engine.Run(1);
        Assert.Equal(1, RightSideRay.NoOfNearMisses);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        // The near miss also raised the speed from car 0's 45 to 45.05.
        Assert.Equal(45.05f, withoutPhyScript.maxSpeed, 3);
        Engine.Run(1);
        Assert.Equal(1, RightSideRay.NoOfNearMisses);
        // The popup text shows the running total: 100 after one near miss.
        Assert.Equal("100", hud.Score3Dtext.text);
        Assert.True(hud.Score3Dtext.gameObject.activeSelf);

        // Once the car falls behind, the ray sees its wall again and the next pass counts.
        void PassAgain(float x)
        {
            car.transform.position = new Vector3(x, 1, -1000);
            Engine.Run(1);
            car.transform.position = new Vector3(x, 1, Player().position.z);
            Engine.Run(1);
        }
        PassAgain(-1.5f);
        Assert.Equal(2, RightSideRay.NoOfNearMisses);
        Assert.Equal(200, PlayerPrefs.GetInt("Score"));

        // 1.5 units off on the right scores as 0.5 does, into the same total.
        Program.Box("Traffic", "AICAR", new Vector3(2.5f, 1, Player().position.z), new Vector3(2, 1, 20));
        Engine.Run(1);
        Assert.Equal(3, RightSideRay.NoOfNearMisses);
        Assert.Equal(300, PlayerPrefs.GetInt("Score"));

        // 2.5 units off is no near miss.
        PassAgain(-3.5f);
        Assert.Equal(3, RightSideRay.NoOfNearMisses);
        Assert.Equal(300, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void Hud_ShowsWholeKilometres_Pauses_OpensSettings_SwapsCameras_TogglesMode_PlacesCoins()
    {
        // Race mode with car 2, so the top speed shown below is 135.
        var hud = Program.BuildRaceScene(1, 2, 5000);
        Engine.Run(1);
        Player().position = new Vector3(0, 1, 1990);
        Engine.Run(1);
        // 1990 shows as 1KM: the distance is cut down to whole kilometres, not rounded to 2.
        Assert.Equal("1KM", hud.MAXDISTANCEtxt.text);
        Assert.Equal("135KM/Hr", hud.MAXSPEEDtxt.text);
        Assert.Equal("0", hud.NEARMISStxt.text);
        Assert.Equal("0", hud.COINStxt.text);

        hud.CreateCoins();
        var coin = GameObject.Find("CoinsPrefab(Clone)").transform.position;
        // Coins go 500 ahead of the distance MiscManager.dis holds, anywhere across x from -10 to
        // 9.
        Assert.Equal(MiscManager.dis + 500, coin.z);
        Assert.InRange(coin.x, -10, 9);

        // Pausing also asks for an interstitial ad, which shows up in the printed output.
        Assert.Contains("DorbeVan.ShowInterstitial", Output(hud.PausePlayBtn));
        Assert.True(hud.pausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        var z = Player().position.z;
        // Ten steps at a time scale of 0 leave the player where it was.
        Engine.Run(10);
        Assert.Equal(z, Player().position.z);
        hud.PausePlayBtn();
        Assert.False(hud.pausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        hud.SettingButton();
        Assert.True(hud.SettingPanel.activeSelf);
        // Settings slow time to 0.1 rather than stopping it.
        Assert.Equal(0.1f, Time.timeScale);
        hud.CloseSettingButton();
        Assert.False(hud.SettingPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        var follow = Camera.main.GetComponent<SmoothFollow>();
        // Each call switches between two camera views, each with its own height and distance.
        hud.CameraMethod();
        Assert.Equal((29.4f, 41.2f), (follow.height, follow.distance));
        hud.CameraMethod();
        Assert.Equal((10.44f, 36.89f), (follow.height, follow.distance));

        // The scene was built in mode 1, so the first toggle saves 0 and the second saves 1 again.
        hud.Mode_Setter();
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        hud.Mode_Setter();
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
    }

    [Fact]
    public void TrafficFinish_RemovesTraffic_AndThePlayerWins()
    {
        // A trigger box across the road. The physics step sends OnTriggerEnter when either box of
        // a newly overlapping pair is a trigger.
        var finish = Program.Box("Finish", "Untagged", Vector3.zero, new Vector3(30, 4, 2));
        finish.GetComponent<BoxCollider>().isTrigger = true;
        finish.AddComponent<VictorScript>();
        var traffic = Program.Box("Traffic", "AICAR", new Vector3(4, 1, 0), new Vector3(2, 1, 4));
        Engine.Run(1);
        // The traffic box was removed on entering, and a destroyed object tests false.
        Assert.False(traffic);
        Assert.False(VictorScript.isWin);
        // The player's box at the same spot enters the trigger on the next step and sets the win.
        Program.Box("Player", "Player", new Vector3(0, 1, 0), new Vector3(2, 1, 4));
        Engine.Run(1);
        Assert.True(VictorScript.isWin);
    }

    [Fact]
    public void Tiger_RunsFurtherForAHigherCarIndex()
    {
        var tiger = new GameObject("Tiger").AddComponent<Animator>();
        // Added to the Animator's behaviours list rather than as a component.
        tiger.behaviours.Add(new TigerRunningScript());
        Engine.Run(1);
        float first = tiger.transform.position.z;
        PlayerPrefs.SetInt("MyCar", 2);
        Engine.Run(1);
        // 1.2 a step with no car saved and 3.6 with car 2, three times as far, as 1.2 × (index +
        // 1) would give in both cases.
        Assert.Equal(1.2f, first, 3);
        Assert.Equal(3.6f, tiger.transform.position.z - first, 3);

        // Paused, it stays where it is.
        Time.timeScale = 0;
        Engine.Run(1);
        Assert.Equal(1.2f + 3.6f, tiger.transform.position.z, 3);
    }
}
