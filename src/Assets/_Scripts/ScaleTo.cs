/*
 * Pulses the object's scale each frame: x and y shrink by Speed until y reaches ScaleDown, then
 * grow until x reaches ScaleUp, and the cycle repeats, with z forced to zero.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour
{
    bool isScalein = true;
    bool isScaleOut;
    public float ScaleUp, ScaleDown, Speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isScalein)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - Speed, gameObject.transform.localScale.y - Speed, 0);
            if (gameObject.transform.localScale.y <= ScaleDown)
            {
                isScalein = false;
                isScaleOut = true;
            }
        }

        // This check runs in the same frame as the one above, so the frame that switches to
        // growing also applies one growth step.
        if (isScaleOut)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + Speed, gameObject.transform.localScale.y + Speed, 0);

            if (gameObject.transform.localScale.x >= ScaleUp)
            {
                isScalein = true;
                isScaleOut = false;
            }
        }
    }
}
