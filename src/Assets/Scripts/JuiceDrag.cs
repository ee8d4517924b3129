/*
 * Drag-and-feed behaviour for a juice item. It follows the cursor from the grab offset and snaps
 * back to (Xval, Yval) on release. Touching Lip's enabled collider counts a fruit in
 * GameManager.FruitEatCount, parks the item at a fixed spot and disables every Allfruits collider.
 * IsDone and isDragging then block further drags. Three seconds later Alldone re-enables the
 * colliders, slides the item to x -7 and shows star particles, which OnComplete hides a second
 * later.
 */
using UnityEngine;

public class JuiceDrag : MonoBehaviour {

	public GameObject NextButton;
	public GameObject[] Allfruits;
	public GameObject StarParticles;
	public GameObject Character1;
	public GameObject Lip;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	public float Xval;
	public float Yval;
	bool IsDone;
	bool isDragging=false;
	
	void OnMouseDown()
	{
		if (!IsDone) {
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			GetComponent<ScaleTo> ().enabled = false;
			// Forcing unit scale drops whatever size the item had when ScaleTo was switched off.
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
		}
	}
	
	void OnMouseUp()
	{
		if (!IsDone) {
			gameObject.transform.position = new Vector3 (Xval, Yval, 0.0f);
			GetComponent<ScaleTo> ().enabled = true;
		}
	}
	void OnMouseDrag()
	{
		if (isDragging) {
			return;
		}
		
		Vector3 nextPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPos =  Camera.main.ScreenToWorldPoint(nextPos)+Offset;
		transform.position = curPos;
		if ((gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Lip.GetComponent<BoxCollider> ().bounds))&&Lip.GetComponent<BoxCollider>().enabled) {
				GameManager.Instance.FruitEatCount++;
				Debug.Log (GameManager.Instance.FruitEatCount);
				// The sixth counted item shows the next button and resets the shared count to 0.
				if (GameManager.Instance.FruitEatCount == 6) {
						NextButton.SetActive (true);
						GameManager.Instance.FruitEatCount = 0;
				}
				gameObject.transform.position = new Vector3 (-0.74003f, 0.8366f, 0.0f);
				for (int i = 0; i < Allfruits.Length; i++) {
						Allfruits [i].GetComponent<BoxCollider> ().enabled = false;
				}
				Invoke ("Alldone", 3);
				IsDone = true;
				isDragging = true;
		}
		
		
		
	}
	
	public void Alldone()
	{
		for (int i = 0; i < Allfruits.Length; i++)
		{
			Allfruits[i].GetComponent<BoxCollider>().enabled = true;
		}
		iTween.MoveTo(gameObject,iTween.Hash("x",-7f,"time",0.5f,"easetype",iTween.EaseType.linear));
		StarParticles.SetActive (true);
		Invoke ("OnComplete", 1f);
	}
	
	public void OnComplete()
	{
		StarParticles.SetActive (false);
	}
}
