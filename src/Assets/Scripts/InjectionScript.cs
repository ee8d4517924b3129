/*
 * Turns its object into a draggable injection: a press shows InjectionDot as the target, and a
 * drag moves the object under the pointer. An early release returns it to its rest point. When its
 * collider meets the dot, a chain of iTween callbacks plays the injection and hides the object. It
 * then sets GameManager.Instance.ThermaMeter, which lets CheckUpMain bring out the next tool.
 */
using UnityEngine;

public class InjectionScript : MonoBehaviour
{
    public GameObject StarParticles;
    public GameObject Cotton;
    public GameObject InjectionDot;
    public GameObject Tray;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public GameObject Thermameter;
    public float Xpoint;
    public float Ypoint;
    public float DotXPoint;
    public float DotYPoint;
    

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
            InjectionDot.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 180f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            gameObject.GetComponent<ScaleTo>().enabled = false;  
            iTween.ScaleTo(gameObject,iTween.Hash("x",0.6f,"y",0.6f,"time", 0.1f, "easetype",  iTween.EaseType.linear));

            // Offset keeps the grabbed point under the pointer, so OnMouseDrag does not jump the
            // object's centre to the cursor.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
           InjectionDot.SetActive(false);
           iTween.ScaleTo(gameObject,iTween.Hash("x",0.6f,"y",0.6f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 100f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.localPosition = new Vector3(Xpoint, Ypoint, 0);
             gameObject.GetComponent<ScaleTo>().enabled = true;
        }
    }

    void OnMouseDrag()
    {
        // isDragging is set once the target is hit, so each later drag frame returns at once;
        // IsDone stops the press and release handlers the same way.
        if(isDragging)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        // The hit counts only while the dot's collider is enabled, so disabling that collider
        // blocks completion even when the bounds overlap.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(InjectionDot.GetComponent<BoxCollider>().bounds)&&InjectionDot.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled=true;
            InjectionDot.SetActive(false);
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(DotXPoint,DotYPoint, 0);
            InjectionDot.SetActive(false);
            // Child 2 moves and child 1 shrinks to zero height over 1.5 seconds. iTween finds
            // onComplete2, and later onDone, by name on this object, so the strings must match the
            // method names exactly.
            iTween.MoveTo(gameObject.transform.GetChild(2).gameObject,iTween.Hash("x",0.05f,"y",0.6, "time", 1.5f, "easetype", iTween.EaseType.linear,"islocal",true));
            iTween.ScaleTo(gameObject.transform.GetChild(1).gameObject,iTween.Hash("y",0d,"time", 1.5f, "easetype",  iTween.EaseType.linear,"oncomplete","onComplete2","oncompletetarget",gameObject));

        }
    }
    public void onComplete2()
    {
         gameObject.GetComponent<AudioSource>().enabled=false;
         StarParticles.SetActive(true);
         Invoke("AllDone",1);
         iTween.ScaleTo(gameObject,iTween.Hash("x",0.6f,"y",0.6f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
         iTween.RotateTo(gameObject, iTween.Hash("z",100f, "time", 0.5f, "easetype",  iTween.EaseType.linear));
         gameObject.transform.position = new Vector3(Xpoint,Ypoint, 0);
         iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.5f, "easetype",  iTween.EaseType.linear));
         // With no Tray, onDone is never called, so the object stays active and ThermaMeter is
         // never set.
         if(Tray != null)
         {
             iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype",  iTween.EaseType.linear,"oncomplete","onDone","oncompletetarget",gameObject));
         }
         if(Cotton!=null)
         {
             Cotton.SetActive(true);
             iTween.MoveTo(Cotton,iTween.Hash("x",0f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
         }
       
        
    }
    public void onDone()
    {
        if(Thermameter!=null)
        {
            Thermameter.GetComponent<Animator>().enabled=true;
        }
          gameObject.transform.position = new Vector3(-8f,-2.6f, 0);
          gameObject.SetActive(false);
          GameManager.Instance.ThermaMeter=true;

    }
    public void AllDone()
    {
        StarParticles.SetActive(false);
    }
}
