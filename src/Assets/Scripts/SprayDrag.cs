/*
 * Makes its object a draggable spray to be moved onto TubeEffect; a press tilts it and shows child
 * 0, and an early release puts it back at its rest point. Two seconds after a hit, OnDone unlocks
 * the tissue tool through GameManager.Instance.Tissue and sends the spray, Tray and Scroller off
 * to the left.
 */
using UnityEngine;

public class SprayDrag : MonoBehaviour
{
    public GameObject Scroller;
    public GameObject StarParticles;
    public GameObject Tissue;
    public GameObject Tray;
    public GameObject TubeEffect;
    private Vector3 ScreenPoint;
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
            iTween.RotateTo(gameObject, iTween.Hash("z", -33.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {  
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // This rest point has the same x as the target in CheckUpMain.SprayFunc.
            gameObject.transform.position = new Vector3(-1.81f, -2.03f,0);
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
        // Completion needs TubeEffect's collider to be enabled as well as overlapping.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds)&&TubeEffect.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled=true;
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-1.01f, -1.7f,0);
            // OnDone and onDone are separate methods: Invoke calls OnDone here, and the Tray
            // tween's oncomplete calls onDone by name.
            Invoke("OnDone",2);
        }
    }

    public void OnDone()
    {
         gameObject.GetComponent<AudioSource>().enabled=false;
         StarParticles.SetActive(true);
         Tissue.GetComponent<Animator>().enabled=true;
         GameManager.Instance.Tissue = true;

        gameObject.transform.position = new Vector3(-2.21f, -2.03f, 0);
        // A zero-time rotate puts the spray upright before it slides out.
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.5f, "easetype",  iTween.EaseType.linear));
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype",  iTween.EaseType.linear,"oncomplete","onDone","oncompletetarget",gameObject));
        iTween.MoveTo(Scroller, iTween.Hash("x", -7.85f, "time", 0.5f, "easetype",  iTween.EaseType.linear));

    }
        public void onDone()
        {
            // Runs when the Tray tween finishes, about a second after OnDone; it hides the stars
            // that OnDone showed, then parks and deactivates the spray.
            StarParticles.SetActive(false);
            gameObject.transform.position = new Vector3(-8f, -2.6f, 0);
            gameObject.SetActive(false);
        }

}
