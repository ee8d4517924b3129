/*
 * Makes each scissor object draggable onto Vein and counts hits in
 * GameManager.Instance.SizzerCount, so several instances share one count. While held, child 1
 * shows in place of child 0, sound plays and pointer marks a spot. A release before a hit returns
 * the object to Xpos, Ypos. After the third hit the cut plays, and OnDone clears the counter,
 * hides the pieces and brings in the wound view.
 */
using UnityEngine;

public class SizzerDrag : MonoBehaviour
{
    public GameObject StarParticles;

    public GameObject pointer;
    public GameObject CuttinSizzer;
    public GameObject WoundMagnifier;
    public GameObject CuttingEffect;
    public GameObject Vein;
    public GameObject S1;
    public GameObject S2;


    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public float Xpos;
    public float Ypos;
    public float TXpos;
    public float TYpos;
    public float Rotation;
    public float pointx;
    public float pointy;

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
            gameObject.GetComponent<AudioSource>().enabled=true;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", -20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // The pointer is moved to pointx, pointy on each press before being shown.
            pointer.transform.position = new Vector3 (pointx,pointy,0);
            gameObject.GetComponent<ScaleTo>().enabled = false;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            pointer.SetActive(true);
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            pointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled=false;
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(Xpos, Ypos, 0);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            
        }
    }

    void OnMouseDrag()
    {
        if(isDragging)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        // A hit counts only while Vein's collider is enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Vein.GetComponent<BoxCollider>().bounds)&&Vein.GetComponent<BoxCollider>().enabled)
        {
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);

            IsDone = true;
            isDragging = true;
            pointer.SetActive(false);
            // Each instance rests at its own TXpos, TYpos and Rotation, so instances can land at
            // different places on the vein.
            gameObject.transform.position = new Vector3(TXpos,TYpos, 0);
            iTween.RotateTo(gameObject, iTween.Hash("z", Rotation, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Example: two instances hitting the vein take the count to 1, then 2, which enables
            // CuttinSizzer's ScaleTo and collider so it can be pressed. A third hit makes it 3,
            // starts CuttinSizzer's Animator and calls OnDone on that instance 3 seconds later.
            GameManager.Instance.SizzerCount ++;
            Debug.Log(GameManager.Instance.SizzerCount);
            if(GameManager.Instance.SizzerCount == 2)
            {
                CuttinSizzer.GetComponent<ScaleTo>().enabled=true;
                 CuttinSizzer.GetComponent<BoxCollider>().enabled=true;
            }
            if(GameManager.Instance.SizzerCount == 3)
            {
                if(CuttinSizzer!=null)
                {
                            CuttinSizzer.GetComponent<Animator>().enabled=true;
                            Invoke("OnDone",3);
                }
            }
        }
    }

    public void OnDone()
    {
        // The counter lives on GameManager rather than on this object, so resetting it to 0 lets
        // the sequence run again on a later visit.
        GameManager.Instance.SizzerCount = 0;
        gameObject.SetActive(false);
        S1.SetActive(false);
        S2.SetActive(false);
        CuttingEffect.SetActive(true);

        // Vein slides off to x 5 while WoundMagnifier slides in to x 0.087 over one second.
        iTween.MoveTo(Vein, iTween.Hash("x",5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
       
        WoundMagnifier.SetActive(true);
        iTween.MoveTo(WoundMagnifier, iTween.Hash("x",0.087f, "time", 1f, "easetype", iTween.EaseType.linear));
        StarParticles.SetActive(true);
        Invoke("AllDone",2);
    }

    public void AllDone()
    {
        StarParticles.SetActive(false);
    }

}
