/*
 * Button handlers that load scenes by build index. Indices 0, 5 and 4 replay a level and 1 opens
 * the menu, the same indices MainMenuButtons uses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverMenu : MonoBehaviour
{
    
    public void RestartDesertGame()
    {

        SceneManager.LoadScene(0);
    }
    public void RestartWinterGame()
    {

        SceneManager.LoadScene(5);
    }

    public void RestartMoonGame()
    {

        SceneManager.LoadScene(4);
    }

    public void MenuButton()
    {
        SceneManager.LoadScene(1);
    }
}
