/*
 * Runs the closing screen. Start shows the mother picked by GameManager.Character and the baby
 * picked by BabyNo. NextPatient, BackButton and Home each record a choice in Myhome and half, then
 * open exitpopup. onYesClick reads that choice to decide which scene to load and which progress
 * fields to set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour
{
    public GameObject Nextpatient, home;
    public GameObject BalloonParticles, Character, exitpopup;
    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.Cp = true;
        RALNELOR.Instance.LogEvent("LastScene");
        AdsCalling.Instance.ShowCrossPromotion();
        BalloonParticles.SetActive(true);
        if (GameManager.Instance.Character == 0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            // The second mother gets a home button instead of the next patient button. Character
            // is reset to 0 so later scenes start with the first mother.
            Character.transform.GetChild(1).gameObject.SetActive(true);
            Nextpatient.SetActive(false);
            home.SetActive(true);
            GameManager.Instance.Character = 0;
        }

        // BabyNo 0 to 4 maps to children 3 to 7. Any other value shows no baby.
        if (GameManager.Instance.BabyNo == 0)
        {
            Character.transform.GetChild(3).gameObject.SetActive(true);

        }
        if (GameManager.Instance.BabyNo == 1)
        {
            Character.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (GameManager.Instance.BabyNo == 2)
        {
            Character.transform.GetChild(5).gameObject.SetActive(true);
        }
        if (GameManager.Instance.BabyNo == 3)
        {
            Character.transform.GetChild(6).gameObject.SetActive(true);
        }
        if (GameManager.Instance.BabyNo == 4)
        {
            Character.transform.GetChild(7).gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitpopup.SetActive(false);
        }
    }

    public void onYesClick()
    {
        if (GameManager.Instance.Myhome == 1)
        {
            // LoadScene does not finish within this call, so the assignments after it still run
            // before the new scene starts.
            SceneManager.LoadScene(1);
            GameManager.Instance.level = 0;
            GameManager.Instance.replay = true;
            GameManager.Instance.Home = true;
        }
        else if (GameManager.Instance.Myhome == 0 && GameManager.Instance.half)
        {
            // A confirmed NextPatient unlocks level 4 and makes it current. A confirmed BackButton
            // leaves half false and returns without changing progress.
            SceneManager.LoadScene(2);
            GameManager.Instance.level4 = true;
            GameManager.Instance.level = 4;
        }
        else if (GameManager.Instance.Myhome == 0 && !GameManager.Instance.half)
        {
            SceneManager.LoadScene(2);
        }
    }

    public void NextPatient()
    {
        GameManager.Instance.Myhome = 0;
        GameManager.Instance.half = true;
        exitpopup.SetActive(true);
    }

    public void BackButton()
    {
        GameManager.Instance.half = false;
        GameManager.Instance.Myhome = 0;
        exitpopup.SetActive(true);
    }
    public void Home()
    {
        GameManager.Instance.Myhome = 1;
        exitpopup.SetActive(true);
    }
}
