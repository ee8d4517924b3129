using UnityEngine;

public class FruitsAnim : MonoBehaviour
{
    public GameObject Apple;
    // Use this for initialization
    void Start()
    {
        // Apple must have at least one child, or GetChild throws at start.
        Apple.transform.GetChild(0).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }


}
