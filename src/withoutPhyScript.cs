using CnControls;
using UnityEngine;

/// <summary>
/// The player's car in the race scene: it drives forward at maxSpeed and sideways with the
/// Horizontal axis. The near-miss rays and MiscManager read and write its statics.
/// </summary>
public class withoutPhyScript : MonoBehaviour
{
    public static float maxSpeed;
    public static float PlayerHealth;
    public static bool isPlayerDead;

    void Start()
    {
        PlayerHealth = 100;
        isPlayerDead = false;
        // The same figure as the HUD's max speed text, e.g. car 2 gives 135.
        maxSpeed = (1 + PlayerPrefs.GetInt("MyCar")) * 45;
    }

    void FixedUpdate()
    {
        transform.Translate(new Vector3(CnInputManager.GetAxis("Horizontal"), 0, 1) * maxSpeed * Time.deltaTime);
    }
}
