/*
 * Button handlers that hide the menu, reload the first build scene, or quit.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu : MonoBehaviour {

    public void Play() {
        gameObject.SetActive(false);
    }

    public void Restart() {
        SceneManager.LoadScene(0);
    }

    public void Exit() {
        Application.Quit();
    }
}
