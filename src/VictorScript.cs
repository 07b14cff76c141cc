/*
 * Trigger that sets the static isWin when the Player enters and destroys any AI car that enters;
 * Start clears both flags.
 */
using UnityEngine;

public class VictorScript : MonoBehaviour
{
    public static bool isWin;
    public static bool isDefeat;

    // Use this for initialization
    void Start()
    {
        isWin = false;
        isDefeat = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isWin = true;
        }
        else if (other.CompareTag("AICAR"))
        {
            Destroy(other.gameObject);
        }
    }
}
