/*
 * Runs a route picker in which each child of RouteHodler is one route and only the child at index
 * No is active. Left and right buttons step No, and each arrow button is hidden at its end of the
 * range. SelectRouteMethod saves No under "Route_No". The mode buttons save "Mode" and load scene
 * 3, and the back button loads scene 1.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RouteScriptMgr : MonoBehaviour
{
    [SerializeField]
    Button LeftButton, RightButton;

    [SerializeField]
    GameObject RouteHodler;

    int No, maxRouteCount;

    public GameObject LoadingImage, ModeSelectorPanel;

    void Awake()
    {
        // The route count is read once, so children added after Awake are never shown or reached.
        maxRouteCount = RouteHodler.transform.childCount;
    }

    // Use this for initialization
    void Start()
    {
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_LEFT);

        if (LoadingImage)
        {
            LoadingImage.SetActive(false);
        }
        No = 0;
        // GetChild(0) needs at least one route child, or Start throws here.
        RouteHodler.transform.GetChild(No).gameObject.SetActive(true);

        for (int i = 0; i < maxRouteCount; i++)
        {
            if (i != No)
            {
                RouteHodler.transform.GetChild(i).gameObject.SetActive(false);    
            }
        }

        if (No > 0)
        {
            LeftButton.gameObject.SetActive(true);
        }
        else
        {
            LeftButton.gameObject.SetActive(false);
        }

        // With three routes, No = 0 shows Right and hides Left, and No = 2 does the reverse.
        if (No < maxRouteCount - 1)
        {
            RightButton.gameObject.SetActive(true);
        }
        else
        {
            RightButton.gameObject.SetActive(false);
        }
    }

    public void RightBtnMethod()
    {
        if (No < maxRouteCount - 1)
        {
            No++;
            
            RouteSel_Mehtod(No);
        }
        else
        {
            // Clamps No at the last route instead of wrapping around.
            No = maxRouteCount - 1;
        }
    }

    public void LeftBtnMethod()
    {
        if (No > 0)
        {
            No--;
            RouteSel_Mehtod(No);
        }
        else
        {
            No = 0;
        }

    }

    public void Route_Selector_Back_Button()
    {
        LoadingImage.SetActive(true);
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Sets the arrow buttons for index L, activates route L and deactivates every other route.
    /// </summary>
    void RouteSel_Mehtod(int L)
    {
        if (L < maxRouteCount - 1)
        {
            RightButton.gameObject.SetActive(true);
        }
        else
        {
            RightButton.gameObject.SetActive(false);
        }
        if (L > 0)
        {
            LeftButton.gameObject.SetActive(true);
        }
        else
        {
            LeftButton.gameObject.SetActive(false);
        }

        RouteHodler.transform.GetChild(L).gameObject.SetActive(true);

        for (int i = 0; i < maxRouteCount; i++)
        {
            if (i != L)
            {
                RouteHodler.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
       
    }

    public void SelectRouteMethod()
    {
        // Only this call persists the choice; browsing alone leaves "Route_No" unchanged.
        PlayerPrefs.SetInt("Route_No", No);
    }

    public void RaceModeButton()
    {
        ModeSelectorPanel.SetActive(false);
        // Race mode stores 1 and time mode stores 0 under "Mode".
        PlayerPrefs.SetInt("Mode", 1);
        if (LoadingImage)
        {
            LoadingImage.SetActive(true);
        }
        SceneManager.LoadScene(3);
    }

    public void TimeModeButton()
    {
        PlayerPrefs.SetInt("Mode", 0);
        ModeSelectorPanel.SetActive(false);
        if (LoadingImage)
        {
            LoadingImage.SetActive(true);
        }
        SceneManager.LoadScene(3);
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
