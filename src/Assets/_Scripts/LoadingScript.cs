/*
 * Grows the first child's x scale to 1 linearly over three seconds. iTween then calls onComplete,
 * which deactivates this object and the child with it.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash(
                 "x", 1.0,
                 "time", 3f,
                 "easetype", iTween.EaseType.linear,
                 "oncomplete", "onComplete",
                 "oncompletetarget", gameObject
             ));
    }
    public void onComplete()
    {
        gameObject.SetActive(false);
    }
}
