/*
 * Menu button handlers that load scenes by build index: 3 from StartButton, and 0, 4 and 5 for the
 * levels. ExitButton quits the application, which the editor ignores.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuButtons : MonoBehaviour
{

    public void StartButton()
    {
        SceneManager.LoadScene(3);
    }

    public void StartDesert()
    {
        SceneManager.LoadScene(0);
    }
    public void StartMoon()
    {
        SceneManager.LoadScene(4);
    }

    public void StartWinter()
    {
        SceneManager.LoadScene(5);
    }
    public void ExitButton()
    {
        Application.Quit();
    }
}
