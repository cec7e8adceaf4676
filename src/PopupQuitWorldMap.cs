/*
 * Quit confirmation popup whose wording and action follow the active scene name. In WorldMap it
 * offers a return to the title and runs the attached SceneTransition, and in Title it exits the
 * application. In any other scene the labels keep their current text and the quit button does
 * nothing. Closing is passed to the sibling Popup component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopupQuitWorldMap : MonoBehaviour
{

    public Text headlineText;
    public Text infoText;
    public Text quitButtonText;

    public PopupQuitWorldMap() {
    }

    public void OpenCustom()
    {
        Debug.Log ("PopupQuitWorldMap / OpenCustom");
        if (SceneManager.GetActiveScene().name == "WorldMap")
        {
            headlineText.text = "Go To Title";
            infoText.text = "Do you want to\ngo to title?";
            quitButtonText.text = "Title";
        }
        else if(SceneManager.GetActiveScene().name == "Title")
        {
            headlineText.text = "Exit Game?";
            infoText.text = "Do you want to exit\nthe game?";
            quitButtonText.text = "Exit";
        }
    }

    public void OnClickClose()
    {
        Debug.Log ("PopupQuitWorldMap / OnClickClose");
        gameObject.GetComponent<Popup>().Close();
    }

    public void OnClickQuit()
    {
        Debug.Log ("PopupQuitWorldMap / OnClickQuit");
        if (SceneManager.GetActiveScene().name == "WorldMap")
        {
            gameObject.GetComponent<SceneTransition>().PerformTransition();
        }
        else if (SceneManager.GetActiveScene().name == "Title")
        {
            // Application.Quit has no effect in the editor, so this branch only acts in a built
            // player.
            Application.Quit();
        }
    }
}
