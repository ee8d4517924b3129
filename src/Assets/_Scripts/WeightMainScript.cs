/*
 * Sets up the weighing scene for the mother in GameManager.Character. For the second mother it
 * resets Character to 0 and sets IsSeconde, so NextButton unlocks the second-row level instead of
 * the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeightMainScript : MonoBehaviour
{
    public GameObject Character, Loading;
    public bool IsSeconde;
    // Start is called before the first frame update
    void Start()
    {
        RALNELOR.Instance.LogEvent("WeightScene");
        if (GameManager.Instance.Character == 0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character.transform.GetChild(1).gameObject.SetActive(true);
            GameManager.Instance.Character = 0;
            IsSeconde = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NextButton()
    {
        SceneManager.LoadScene(2);
        GameManager.Instance.level2 = true;
        GameManager.Instance.level = 2;

        // level2 is always unlocked. When IsSeconde is set, level6 is also unlocked and level
        // becomes 6 instead of 2.
        if (IsSeconde)
        {
            GameManager.Instance.level6 = true;
            GameManager.Instance.level = 6;
        }
    }

    public void backButton()
    {
        SceneManager.LoadScene(2);
    }
}
