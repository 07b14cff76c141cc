/*
 * Home button handler that loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class OffRoadLevelManager : MonoBehaviour
{
	public void HomeButton()
	{
		SceneManager.LoadScene (0);
	}
}
