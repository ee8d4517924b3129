/*
 * Stores the chosen mother as GameManager.Character, 0 or 1, which later scenes read. The matching
 * tick is shown and the next button revealed. NextButtonAction loads scene 3, and BackButton
 * returns to scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MommySelection : MonoBehaviour
{
    public GameObject NextButton, Tick1, Tick2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Mommy1()
    {
        GameManager.Instance.Character = 0;
        NextButton.SetActive(true);
        Tick1.SetActive(true);
        Tick2.SetActive(false);
    }

    public void Mommy2()
    {
        GameManager.Instance.Character = 1;
        NextButton.SetActive(true);
        Tick1.SetActive(false);
        Tick2.SetActive(true);
    }

    public void NextButtonAction()
    {
        SceneManager.LoadScene(3);
    }

    public void BackButton()
    {
        SceneManager.LoadScene(1);
    }
}
