/*
 * Shows the level grid for the current GameManager.level. Each scene method opens a level only
 * when its levelN flag is set. The second-row methods also set Character to 1, which the loaded
 * scene reads to show the second mother.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public GameObject Buttonz, Locks, ExitPopUp;
    // Start is called before the first frame update
    void Start()
    {
        RALNELOR.Instance.LogEvent("LevelSelection");
        if (!GameManager.Instance.isFromMain)
        {
            // isFromMain is cleared right away, so only the first Start after a set flag skips the
            // interstitial.
            AdsCalling.Instance.ShowInterstitial();
        }
        GameManager.Instance.isFromMain = false;
        // level must be a valid child index of both Locks and Buttonz, or GetChild throws. For
        // level 2, lock 2 opens, button 2 shows its marker, and buttons 0 and 1 lose theirs.
        Locks.transform.GetChild(GameManager.Instance.level).gameObject.SetActive(false);
        Buttonz.transform.GetChild(GameManager.Instance.level).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        for (int i = 0; i < GameManager.Instance.level; i++)
        {
            Buttonz.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (GameManager.Instance.replay)
        {
            // In replay every lock is hidden. Otherwise only the locks below the current level are
            // hidden.
            Locks.SetActive(false);
        }
        else
        {
            for (int i = 0; i < GameManager.Instance.level; i++)
            {
                Locks.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitPopUp.activeSelf)
            {
                ExitPopUp.SetActive(false);
            }
            else
            {
                ExitPopUp.SetActive(true);
            }
        }
    }
    public void onYesClick()
    {
        // Setting the flag before leaving means the next Start here skips the interstitial.
        GameManager.Instance.isFromMain = true;
        SceneManager.LoadScene(1);
    }

    public void FruitScene()
    {
        SceneManager.LoadScene(3);
    }

    public void WeightScene()
    {
        if (GameManager.Instance.level1)
        {
            SceneManager.LoadScene(4);
        }
    }

    public void CheckUpScene()
    {
        if (GameManager.Instance.level2)
        {
            SceneManager.LoadScene(5);
        }
    }

    public void BabyScene()
    {
        if (GameManager.Instance.level3)
        {
            SceneManager.LoadScene(6);
        }
    }

    public void FruitScene2()
    {
        if (GameManager.Instance.level4)
        {
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(3);
        }
    }

    public void WeightScene2()
    {
        if (GameManager.Instance.level5)
        {
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(4);
        }
    }

    public void CheckUpScene2()
    {
        if (GameManager.Instance.level6)
        {
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(5);
        }
    }

    public void BabyScene2()
    {
        if (GameManager.Instance.level7)
        {
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(6);
        }
    }
}
