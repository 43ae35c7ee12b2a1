using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public bool PauseGame;
    public GameObject pauseGameMenu;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (PauseGame)
            {
                Resume();
            }else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pauseGameMenu.SetActive(false);
        // Restores normal time unless the shop is still open; Pause sets it to 0, which freezes
        // physics and timed coroutines.
        Time.timeScale = FindObjectOfType<ShopMenu>().ShopGame ? 0f : 1f;
        PauseGame = false;
    }

    public void Pause()
    {
        pauseGameMenu.SetActive(true);
        // Also stops Update-based timers that use Time.deltaTime.
        Time.timeScale = 0f;
        PauseGame = true;
    }

    public void LoadMenu()
    {
        // Unpauses, then loads the main menu, build index 1; time runs again even if the shop
        // was left open.
        Resume();
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
}
