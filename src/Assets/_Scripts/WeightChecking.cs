/*
 * Lets the player drag this object onto WeightMachine. Releasing before a hit snaps it back. An
 * overlap with the machine's enabled BoxCollider snaps it in and plays the needle tween, and
 * onDone then reveals the next button and the weight. IsDone and isDragging lock the object once
 * it lands.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeightChecking : MonoBehaviour
{
    public GameObject PointingHand, nextButton, WeightText, Weightpoint, WeightMachine;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone;
    bool isDragging = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (!IsDone)
        {
            PointingHand.SetActive(false);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset keeps the point where the pointer grabbed the object under the pointer during
            // OnMouseDrag.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            PointingHand.SetActive(true);
            // A release before landing returns the object to its start spot and shows the hint
            // again.
            gameObject.transform.position = new Vector3(-1.81f, -0.91f, 0);
        }
    }

    void OnMouseDrag()
    {
        // Once the object lands, isDragging stays true and further drags are ignored.
        if (isDragging)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        // The check runs on every drag frame, so touching the machine while dragging is enough,
        // with no release needed.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(WeightMachine.GetComponent<BoxCollider>().bounds) && WeightMachine.GetComponent<BoxCollider>().enabled)
        {
            gameObject.transform.position = new Vector3(1.42f, -0.54f, 0);
            PointingHand.SetActive(false);
            IsDone = true;
            isDragging = true;
            Weightpoint.SetActive(true);
            iTween.RotateTo(Weightpoint.transform.GetChild(0).gameObject, iTween.Hash(
                            "z", -67.4f,
                            "time", 2f,
                            "easetype", iTween.EaseType.linear,
                            "oncomplete", "onDone",
                            "oncompletetarget", gameObject
                        ));
        }
    }

    public void onDone()
    {
        nextButton.SetActive(true);
        WeightText.SetActive(true);
        Weightpoint.SetActive(false);
    }
}
