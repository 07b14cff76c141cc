/*
 * Main menu handlers. Start calls MiscManager.ShowMyVideoAd, and the buttons open a URL, load a
 * scene by name or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class MainMenuScript : MonoBehaviour
{

		[SerializeField]
		private GameObject loadingImage;


		// Use this for initialization
		void Start ()
		{
				MiscManager.ShowMyVideoAd ();

		}

		public void More (string url)
		{
				
				Application.OpenURL (url); 
		}
	
		public void SelectScene (string SceneNo)
		{
				// The loading image is optional; when none is assigned, the scene still loads.
				if (loadingImage) {
						loadingImage.SetActive (true);
				}
				SceneManager.LoadScene (SceneNo);
		}

		public void QuitGame ()
		{
				Application.Quit ();
		}
	
}
