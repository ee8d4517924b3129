/*
 * Lets the mask be dragged onto MaskDot, which shows only while the mouse is held. Reaching the
 * dot locks the mask at a fixed position; an early release returns it to its rest point. No
 * GameManager flag is changed.
 */
using UnityEngine;

public class MaskScript : MonoBehaviour
{
    public GameObject MaskDot;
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
            MaskDot.SetActive(true);
            iTween.ScaleTo(gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
           
        }
    }

    void OnMouseUp()
    {
         // The dot is hidden on every release, even after the mask is placed.
         MaskDot.SetActive(false);
        if (!IsDone)
        {
            iTween.ScaleTo(gameObject,iTween.Hash("x",0.6f,"y",0.6f,"time", 0.5f, "easetype",  iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-1.99f, -4.86f,0);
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
        // MaskDot's collider is not checked for being enabled, so any overlap completes the task.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(MaskDot.GetComponent<BoxCollider>().bounds))
        {
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(0.1048f, -0.3158f,0);
             MaskDot.SetActive(false);
        }
    }

}
