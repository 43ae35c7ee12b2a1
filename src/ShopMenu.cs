using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopMenu : MonoBehaviour
{
    public bool ShopGame;
    public GameObject shopGameMenu;

    // Update is called once per frame
    void Update()
    {
        // B toggles the shop; it freezes time like the pause menu and shares timeScale with it.
        if (Input.GetKeyDown(KeyCode.B))
        {
            if (ShopGame)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        shopGameMenu.SetActive(false);
        // Time stays frozen while the pause menu is still open.
        Time.timeScale = FindObjectOfType<PauseMenu>().PauseGame ? 0f : 1f;
        ShopGame = false;
    }

    public void Pause()
    {
        shopGameMenu.SetActive(true);
        // Setting timeScale to 0 also stops the spawner timers.
        Time.timeScale = 0f;
        ShopGame = true;
    }
}
