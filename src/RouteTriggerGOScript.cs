/*
 * Finish-line trigger that records the result in static flags, which Start resets and MiscManager
 * reads. In mode 0, a player entry adds 20000 to the saved Score and sets IsFinishLevel. In mode
 * 1, whichever of Xcar or Player enters first decides the result: Xcar sets IsLose and Player sets
 * IsWon, and the flag that is set then blocks any later result.
 */
using UnityEngine;

public class RouteTriggerGOScript : MonoBehaviour
{
    public static bool IsWon;
    public static bool IsLose;
    public static bool IsFinishLevel;
    public static int i;
    public bool isXcar;
    // Use this for initialization
    void Start()
    {
        i = 0;
        isXcar = false;
        IsWon = false;
        IsLose = false;
        IsFinishLevel = false;
    }

    void OnTriggerEnter(Collider other)
    {
		if (PlayerPrefs.GetInt("Mode") == 0)
		{
            if (other.CompareTag("Player"))
            {
                // Nothing here checks IsFinishLevel, so each player entry adds another 20000.
                int extraPoint = PlayerPrefs.GetInt("Score") + 20000;
                PlayerPrefs.SetInt("Score", extraPoint);
                IsFinishLevel = true;
            }
        }
        
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            if (other.CompareTag("Xcar"))
            {
                if (!IsLose)
                {
                    if (!IsWon)
                    {
                        isXcar = true;
                        IsFinishLevel = true;
                        IsLose = true;
                        IsWon = false;
                    }
                }
            }
            if (other.CompareTag("Player"))
            {
                if (!isXcar)
                {
                    if (!IsLose)
                    {
                        if (!IsWon)
                        {
                            IsWon = true;
                            IsLose = false;
                        }
                    }
                }
            }
        }
    }
}
