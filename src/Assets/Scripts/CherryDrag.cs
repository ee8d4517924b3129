/*
 * Drag-and-feed behaviour for one fruit. The fruit follows the cursor, and touching CherryObj's
 * enabled collider counts one fruit in GameManager.FruitEatCount. It also hides this fruit, starts
 * the animators on CherryObj and on the character's second child, and disables every Allfruits
 * collider. Three seconds later Invoke runs Alldone, which re-enables those colliders, stops the
 * character animator, slides CherryObj to x -7 and shows star particles for OnComplete to hide a
 * second later.
 */
using UnityEngine;

public class CherryDrag : MonoBehaviour {

	public GameObject NextButton;
    public GameObject[] Allfruits;
    public GameObject StarParticles;
	public GameObject Character1;
	public GameObject CherryObj;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
	public bool IsDone;
	bool isDragging=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if (!IsDone) {
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// Offset is the fruit's position minus the cursor's world point at z 0, so adding it
			// back while dragging keeps the grab point instead of snapping the fruit's centre to
			// the cursor.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			GetComponent<ScaleTo> ().enabled = false;
		}
		
	}

	void OnMouseUp()
	{
		if (!IsDone) {
			// A release that did not reach the target returns the fruit to its fixed resting spot
			// and restarts the ScaleTo component that OnMouseDown switched off.
			gameObject.transform.position = new Vector3 (-0.79f, -3.67f, 0.0f);
			GetComponent<ScaleTo> ().enabled = true;
		}
	}
	void OnMouseDrag()
    {
		if (isDragging) {
			return;
		}
        
        Vector3 nextPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPos = Camera.main.ScreenToWorldPoint(nextPos) + Offset;
		transform.position = curPos;
		if ((gameObject.GetComponent<BoxCollider>().bounds.Intersects (CherryObj.GetComponent<BoxCollider>().bounds))&&CherryObj.GetComponent<BoxCollider>().enabled) {
			GameManager.Instance.FruitEatCount++;
			Debug.Log (GameManager.Instance.FruitEatCount);
			// Only the sixth counted fruit shows the next button and resets the shared count to 0,
			// so counts 1 to 5 just log.
			if (GameManager.Instance.FruitEatCount == 6) {
				NextButton.SetActive(true);
				GameManager.Instance.FruitEatCount = 0;
			}
	
			gameObject.SetActive (false);
			iTween.MoveTo(gameObject,iTween.Hash("x",7f,"time",0f,"easetype",iTween.EaseType.linear));
			CherryObj.GetComponent<Animator>().enabled=true;
			Character1.transform.GetChild (1).gameObject.GetComponent<Animator>().enabled=true;
			for (int i = 0; i < Allfruits.Length; i++) {
                Allfruits[i].GetComponent<BoxCollider>().enabled=false;
            }
            Invoke("Alldone", 3);
           
		}
		
       
		
    }

	public void Alldone()
    {
        for (int i = 0; i < Allfruits.Length; i++)
        {
            Allfruits[i].GetComponent<BoxCollider>().enabled = true;
        }
		Character1.transform.GetChild (1).gameObject.GetComponent<Animator>().enabled=false;
		iTween.MoveTo(CherryObj,iTween.Hash("x",-7f,"time",0.5f,"easetype",iTween.EaseType.linear));
		StarParticles.SetActive (true);
		Invoke ("OnComplete", 1f);
    }

	public void OnComplete()
	{
		StarParticles.SetActive (false);
	}
}
