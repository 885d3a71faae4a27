/*
 * Menu actions: Awake sets timeScale to 1 on load, and the two methods load the main game scene or
 * quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{

    public void Awake()
    {
        Time.timeScale = 1;
    }
    public void GameStart()
    {
        SceneManager.LoadScene("_MainGame");
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
