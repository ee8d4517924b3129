/*
 * Pulses the opacity of this object's tk2dSprite, keeping it white and stepping alpha by 0.03 each
 * frame, up toward 1 and then down toward 0. IsFade holds which way it is heading.
 */
using tk2dRuntime;
using UnityEngine;

public class FadeinOut : MonoBehaviour
{
    bool IsFade;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!IsFade)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.GetComponent<tk2dSprite>().color.a + 0.03f);
            // The check adds another 0.03, so the direction flips one step early. From 0.97, alpha
            // becomes 1.0, and floor(1.03) is 1.
            if (Mathf.FloorToInt(gameObject.GetComponent<tk2dSprite>().color.a + 0.03f) == 1)
            {
                IsFade = true;
            }
        }

        if (IsFade)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.GetComponent<tk2dSprite>().color.a - 0.03f);
            if (Mathf.CeilToInt(gameObject.GetComponent<tk2dSprite>().color.a - 0.03f) == 0)
            {
                IsFade = false;
            }
        }
    }
}
