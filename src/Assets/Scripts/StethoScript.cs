/*
 * Handles a draggable stethoscope. Pressing it shows the target point, enlarges it and stores the
 * cursor offset. Dragging moves it with the mouse until its box collider meets the target's. It
 * then snaps in place, plays audio, pulses the machine's first child and schedules OnComplete,
 * which starts the mask animation, sets the GameManager flag and slides the objects away before
 * onDone hides them. IsDone turns off the press and release handlers after success.
 */
using UnityEngine;

public class StethoScript : MonoBehaviour
{
    public GameObject StarParticles;
    public GameObject Mask;
    public GameObject Tray;
    public GameObject StethoMachine;
    public GameObject StethoPoint;

    private Vector3 ScreenPoint;
    /// <summary>
    /// Gap between the object and the cursor's world point, taken on press so dragging keeps the
    /// grab point instead of jumping the object's position onto the cursor.
    /// </summary>
    private Vector3 Offset;


    private bool IsDone;
    private bool isDragging = false;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            
            StethoPoint.SetActive(true);
            gameObject.GetComponent<ScaleTo>().enabled = false;
            iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f,"y",0.8f,"time", 0.1f, "easetype",  iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
         




        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
             StethoPoint.SetActive(false);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            iTween.ScaleTo(gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time", 0.1f, "easetype",  iTween.EaseType.linear));
            // Letting go before reaching the target returns the stethoscope to its resting spot.
            gameObject.transform.position = new Vector3(-1.75f, -2.85f,0);
        }
    }

    void OnMouseDrag()
    {
        // Set once the target is hit, so later drag events can't pull it out of its snapped
        // position.
        if(isDragging)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(StethoPoint.GetComponent<BoxCollider>().bounds))
        {
            gameObject.GetComponent<AudioSource>().enabled=true;
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-0f, -0.6f,0);
            StethoPoint.SetActive(false);
            iTween.ScaleTo(StethoMachine.transform.GetChild(0).gameObject,iTween.Hash("x",0.8f,"y",0.8f,"time", 0.5f, "easetype",  iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
             // Invoke finds the method by its string name, so renaming OnComplete breaks this call
             // silently.
             Invoke("OnComplete",2.5f);
        }
    }

    public void OnComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled=false;
        StarParticles.SetActive(true);
         Mask.GetComponent<Animator>().enabled=true;
         GameManager.Instance.Mask = true;
        iTween.MoveTo(StethoMachine, iTween.Hash("x", 5f, "time", 0.5f, "easetype",  iTween.EaseType.linear));

        iTween.ScaleTo(gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
        // Jumps to this start point, then the next tween slides x to -5.
        gameObject.transform.position = new Vector3(-3.14f, -4.87f, 0);
         iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.5f, "easetype",  iTween.EaseType.linear));
         iTween.MoveTo(Tray,iTween.Hash("x",-5f,"time", 1f, "easetype", iTween.EaseType.linear));
         // Fires as the tray's one-second move ends.
         Invoke("onDone",1);
    }

    public void onDone()
    {
        StarParticles.SetActive(false);
        gameObject.transform.position = new Vector3(-8f, -2.6f, 0);
        gameObject.SetActive(false);
    }

}
