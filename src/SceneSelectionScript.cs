/*
 * Loads a scene by the build index passed in from a UI event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
	public class SceneSelectionScript : MonoBehaviour {
    public void SelectScene(int SceneNo) {

        SceneManager.LoadScene(SceneNo);
    }

}
