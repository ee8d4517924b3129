/*
 * Moves this object linearly to y 6.25 over time seconds, keeping x and z. iTween then calls
 * destoryFire, which destroys the object.
 */
using UnityEngine;

public class moveForward : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
                "y", 6.25f,
                "time", time,
                "easeType", iTween.EaseType.linear,
                "oncomplete", "destoryFire",
                "oncompletetarget", gameObject
            ));
    }
    public void destoryFire()
    {
        Destroy(gameObject);
    }

}
