/*
 * Drives the menu and selection screens through their button methods. It checks what they show,
 * what they save in PlayerPrefs and which scene gets loaded, by name or by build index. Add builds
 * a script with Program.Fill setting its fields, and Field and SetField reach its private ones.
 * Calls for ads, URLs and quitting are checked in the printed output that Output collects. Several
 * tests press buttons past their limits (a fourth mode, too few keys, a second purchase, arrows
 * past either end) to show those presses change nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens: the main menu, level select, unlocking, route select, the road texture and the
/// scene buttons.
/// </summary>
public class ScreenTests : SceneTest
{
    [Fact]
    public void MainMenu_AsksForAVideoAd_LoadsTheNamedScene_OpensAddresses_Quits()
    {
        var menu = Add<MainMenuScript>();
        // The loading image is a private field that Fill has set. It is hidden first so that only
        // the scene load can show it.
        var loadingImage = (GameObject)Field(menu, "loadingImage");
        loadingImage.SetActive(false);
        Assert.Contains("Advertisement.Show video", Output(() => Engine.Run(1)));

        menu.SelectScene("LevelSelect");
        Assert.True(loadingImage.activeSelf);
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Assert.Contains("OpenURL https://example.com/more", Output(() => menu.More("https://example.com/more")));
        Assert.Contains("Quit", Output(menu.QuitGame));

        // A menu without a loading image still loads the scene.
        new GameObject("Menu").AddComponent<MainMenuScript>().SelectScene("Race");
        Assert.Equal("Race", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSelect_ShowsTheLocksAndKeys_ShowsOneModePanel_LoadsTheGame()
    {
        // 700 keys are fewer than either unlock costs (1500 and 3000, as the next test shows), so
        // both locks stay.
        PlayerPrefs.SetInt("Keys", 700);
        var level = Add<LevelManagerScrpt>();
        Engine.Run(1);
        Assert.False(level.EASY.activeSelf || level.HARD.activeSelf || level.SUPERHARD.activeSelf || level.LoadingImage.activeSelf);
        Assert.True(level.HardLock.enabled && level.HarshLock.enabled && level.BuyBtn2.gameObject.activeSelf && level.BuyBtn3.gameObject.activeSelf);
        Assert.False(level.HardBtn.interactable || level.HarshBtn.interactable);
        Assert.Equal("700", level.ScoreTxt.text);

        // Modes 1 to 3 map to the EASY, HARD and SUPERHARD panels, and the chosen panel replaces
        // the level panel.
        level.Three_Mode_Panel(2);
        Assert.Equal(new[] { false, true, false, false }, new[] { level.EASY.activeSelf, level.HARD.activeSelf, level.SUPERHARD.activeSelf, level.Level_Panel.activeSelf });
        Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
        level.Back_To_LevelMainManager();
        Assert.Equal(new[] { false, false, false, true }, new[] { level.EASY.activeSelf, level.HARD.activeSelf, level.SUPERHARD.activeSelf, level.Level_Panel.activeSelf });

        // There is no fourth mode: no panel shows and the saved mode stays.
        level.Three_Mode_Panel(4);
        Assert.False(level.EASY.activeSelf || level.HARD.activeSelf || level.SUPERHARD.activeSelf || level.Level_Panel.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
        level.Level_Panel_Fn();
        Assert.True(level.Level_Panel.activeSelf);

        // Sub-mode 2 saves level 3, one more than the button's number, and loads build index 2.
        level.SubMode_Button(2);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(level.LoadingImage.activeSelf);
        Assert.Equal(2, SceneIndex());
        level.Back_To_Start();
        Assert.Equal(0, SceneIndex());
    }

    [Fact]
    public void Unlocking_TakesTheKeysOnce_OpensTheMode_AndTooFewKeysChangeNothing()
    {
        PlayerPrefs.SetInt("Keys", 1000);
        var level = Add<LevelManagerScrpt>();
        Engine.Run(1);
        // Hard costs 1500 keys (the later purchase takes 3000 down to 1500), so 1000 buys nothing.
        level.Unlock2ndLevel();
        Assert.Equal(1000, PlayerPrefs.GetInt("Keys"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hard"));
        Assert.True(level.HardLock.enabled && level.BuyBtn2.gameObject.activeSelf);
        Assert.False(level.HardBtn.interactable);

        // Harsh can be bought before Hard, and only once.
        PlayerPrefs.SetInt("Keys", 6000);
        level.Unlock3rdLevel();
        // The second call finds Harsh already bought and takes no more keys: 6000 less 3000, once.
        level.Unlock3rdLevel();
        Assert.Equal(3000, PlayerPrefs.GetInt("Keys"));
        Assert.Equal(1, PlayerPrefs.GetInt("Harsh"));
        Assert.Equal("3000", level.ScoreTxt.text);
        Assert.False(level.HarshLock.enabled || level.BuyBtn3.gameObject.activeSelf);
        Assert.True(level.HarshBtn.interactable);

        level.Unlock2ndLevel();
        Assert.Equal(1500, PlayerPrefs.GetInt("Keys"));
        Assert.Equal("1500", level.ScoreTxt.text);
        Assert.False(level.HardLock.enabled || level.BuyBtn2.gameObject.activeSelf);
        Assert.True(level.HardBtn.interactable);

        // The next visit shows both open from the saved flags.
        SceneManager.LoadScene(1);
        var again = Add<LevelManagerScrpt>();
        Engine.Run(1);
        Assert.False(again.HardLock.enabled || again.HarshLock.enabled || again.BuyBtn2.gameObject.activeSelf || again.BuyBtn3.gameObject.activeSelf);
        Assert.True(again.HardBtn.interactable && again.HarshBtn.interactable);
    }

    [Fact]
    public void RouteSelect_ShowsOneRouteWithTheArrowsThatLeadSomewhere_SavesRouteAndMode_LoadsTheRace()
    {
        var route = Add<RouteScriptMgr>();
        var routes = new[] { new GameObject("Route 1"), new GameObject("Route 2"), new GameObject("Route 3") };
        foreach (var r in routes)
        {
            // The routes are children of the private route holder, in order Route 1 to 3.
            r.transform.parent = ((GameObject)Field(route, "RouteHodler")).transform;
        }
        var left = ((Button)Field(route, "LeftButton")).gameObject;
        var right = ((Button)Field(route, "RightButton")).gameObject;
        Func<bool[]> shown = () => Array.ConvertAll(routes, r => r.activeSelf);

        Assert.Contains("DorbeVan.ShowAddBanner TOP_LEFT", Output(() => Engine.Run(1)));
        // Only the first route shows, and only the right arrow, since nothing lies to the left.
        Assert.Equal(new[] { true, false, false }, shown());
        Assert.False(left.activeSelf);
        Assert.True(right.activeSelf);

        // Pressing past either end changes nothing.
        route.LeftBtnMethod();
        Assert.Equal(new[] { true, false, false }, shown());
        route.RightBtnMethod();
        route.RightBtnMethod();
        route.RightBtnMethod();
        Assert.Equal(new[] { false, false, true }, shown());
        Assert.True(left.activeSelf);
        Assert.False(right.activeSelf);
        route.LeftBtnMethod();
        Assert.Equal(new[] { false, true, false }, shown());
        Assert.True(left.activeSelf && right.activeSelf);
        // The saved route number is zero-based: the second route saves 1.
        route.SelectRouteMethod();
        Assert.Equal(1, PlayerPrefs.GetInt("Route_No"));

        // Race mode saves 1 and time mode 0, and both load build index 3; the back button returns
        // to 1.
        route.RaceModeButton();
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.False(route.ModeSelectorPanel.activeSelf);
        Assert.Equal(3, SceneIndex());
        route.Route_Selector_Back_Button();
        Assert.Equal(1, SceneIndex());
        route.TimeModeButton();
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        Assert.Equal(3, SceneIndex());
    }

    [Fact]
    public void Road_ShowsTheSavedRoutesTexture()
    {
        // Route 2 picks the third texture, the same zero-based numbering route select saves.
        PlayerPrefs.SetInt("Route_No", 2);
        var road = new Material();
        var textures = new[] { new Texture(), new Texture(), new Texture() };
        var way = Add<WayManager>();
        // Road and myTexture are private, so they are set by reflection through SetField.
        SetField(way, "Road", road);
        SetField(way, "myTexture", textures);
        Engine.Run(1);
        Assert.Same(textures[2], road.mainTexture);
    }

    [Fact]
    public void SceneButtons_LoadTheirBuildIndex()
    {
        new GameObject("Buttons").AddComponent<SceneSelectionScript>().SelectScene(4);
        Assert.Equal(4, SceneIndex());
        var hud = new GameObject("HUD").AddComponent<MiscManager>();
        hud.CarSel_Scene();
        Assert.Equal(2, SceneIndex());
        hud.HomeButton();
        Assert.Equal(0, SceneIndex());
        // Leaves scene 0 first, so the last check shows OffRoadLevelManager's button loading 0
        // rather than nothing happening.
        hud.CarSel_Scene();
        new GameObject("Buttons").AddComponent<OffRoadLevelManager>().HomeButton();
        Assert.Equal(0, SceneIndex());
    }
}
