/*
 * Starts a screen fade when a new-game button is pressed. Once the SceneLoader's Fading alpha
 * reaches 0.9, it loads the scene whose name the button passed in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour {

    string level;
    bool buttonPressed;

    void Update() {

        if (GameObject.Find("SceneLoader").GetComponent<Fading>().alpha >= 0.9 && buttonPressed) {
            SceneManager.LoadScene(level);
        }

    }

	public void NewGameBtn(string newGameLevel){

        level = newGameLevel;

        buttonPressed = true;

        GameObject.Find("SceneLoader").GetComponent<Fading>().BeginFade(1);

        Debug.Log("Jeg er" + GameObject.Find("SceneLoader").GetComponent<Fading>().alpha);

    }

   

}
