/*
 * Sets the shared Road material's texture from slot Route_No; an index outside the array throws.
 */
using UnityEngine;

public class WayManager : MonoBehaviour
{
    [SerializeField]
    Material Road;
    [SerializeField]
    Texture[] myTexture = new Texture[3];

    // Use this for initialization
    void Start()
    {
        Texture selectedRoute = myTexture[PlayerPrefs.GetInt("Route_No")];
        Road.mainTexture = selectedRoute;
    }	
}
