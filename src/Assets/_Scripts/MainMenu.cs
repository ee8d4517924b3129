/*
 * Runs the main menu. It shows an interstitial only when GameManager.Home is already true, then
 * sets Home true so later visits show one. Escape opens the exit panel, and the buttons log events
 * and open links given by RALNELOR.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject MusicButton, BgSound, SoundOffButton;
    public GameObject ExitMenu;

    // Start is called before the first frame update
    void Start()
    {
        RALNELOR.Instance.ShowCustomMoreFun();
        RALNELOR.Instance.LogEvent("MainMenu");
        if (GameManager.Instance.Home)
        {
            AdsCalling.Instance.ShowInterstitial();
        }
        GameManager.Instance.Home = true;
    }

    public void Play()
    {
        // Hidden before leaving, because Start here shows it again on return.
        RALNELOR.Instance.HideCustomMoreFun();
        SceneManager.LoadScene(2);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && ExitMenu != null)
        {
            ExitMenu.SetActive(true);
        }
    }

    public void ExitPanel()
    {
        ExitMenu.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Debug.Log("RateUs");
        RALNELOR.Instance.LogEvent("RateUsClicked");
        Application.OpenURL(RALNELOR.Instance.ShowRateUs());
    }

    public void MoreFun()
    {
        Debug.Log("More Fun");
        RALNELOR.Instance.LogEvent("MoreFunClicked");
        Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
    }
}
