/*
 * Scene controller that logs a scene event on start and shows the character child matching
 * GameManager.Character: child 0 for value 0, child 2 for value 1. Value 1 is reset to 0 and
 * remembered in IsSeconde, so NextButton also sets level to 5 and level5 after setting level 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class FruitMain : MonoBehaviour
{

    public GameObject Character;
    public GameObject Loading;
    public bool IsSeconde;
    // Use this for initialization
    void Start()
    {
        RALNELOR.Instance.LogEvent("FruiteScene");

        if (GameManager.Instance.Character == 0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character.transform.GetChild(2).gameObject.SetActive(true);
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
        GameManager.Instance.level = 1;
        GameManager.Instance.level1 = true;
     
        if (IsSeconde)
        {
            SceneManager.LoadScene(2);

            GameManager.Instance.level = 5 ;
            GameManager.Instance.level5 = true;
        }
        
    }

    public void BackButton()
    {
        // Clearing the shared fruit count keeps a partly fed round from carrying into the next
        // visit.
        GameManager.Instance.FruitEatCount = 0;
        SceneManager.LoadScene(2);
    }
}
