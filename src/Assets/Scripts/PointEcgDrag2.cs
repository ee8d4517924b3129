/*
 * Handles dragging one of two pieces that share GameManager.Instance.point as a counter with
 * PointsEcgDrag. A piece that reaches its CollisionPoint locks in place and increments the
 * counter. The piece that brings the count to 2 shows Current and plays its audio. Five seconds
 * later OnComplete1 hides the ECG objects and this piece, resets point to 0, slides Tray away,
 * starts OilCream's Animator and sets GameManager.Instance.Tube.
 */
using UnityEngine;

public class PointEcgDrag2 : MonoBehaviour
{

	public GameObject StarParticles,OilCream,Tray,screen,mask,EcgScreen,Point,Current,CollisionPoint;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	bool IsDone,isDragging=false;
	void Start ()
	{
		// mask is turned on at start and off again only in OnComplete1.
		mask.SetActive (true);
	}

	void Update ()
	{

	}

	void OnMouseDown ()
	{
		if (IsDone == false) {
			// CollisionPoint is active only between press and release, so the target shows only
			// while the piece is held.
			CollisionPoint.SetActive (true);
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
	}

	void OnMouseUp ()
	{
		if (IsDone == false) {
			CollisionPoint.SetActive (false);
			Debug.Log ("Hi");
			gameObject.transform.position = new Vector3 (-1.31f, -2.69f, -1);
			gameObject.GetComponent<ScaleTo> ().enabled = true;
		}
	}

	void OnMouseDrag ()
	{
		if (isDragging)
			return;
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint (currentScreenPoint) + Offset;
		transform.position = currentPosition;
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (CollisionPoint.GetComponent<BoxCollider> ().bounds)) {
			CollisionPoint.SetActive (false);
			gameObject.transform.position = new Vector3 (0.33f, -0.36f, 0);
			isDragging = true;
			IsDone = true;
			// Example: the first piece placed raises point from 0 to 1 and waits; the second
			// raises it to 2 and triggers the finish, whichever script it belongs to. This relies
			// on point being 0 beforehand, which OnComplete1 restores.
			GameManager.Instance.point++;
			if (GameManager.Instance.point == 2) {
				Current.SetActive (true);
				gameObject.GetComponent<AudioSource> ().enabled = true;
				Invoke ("OnComplete1", 5);
			}
		}
	}

	public void OnComplete1 ()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
		screen.SetActive (false);
		// Resetting to 0 lets the counter start again from zero.
		GameManager.Instance.point = 0;
		Point.SetActive (false);
		gameObject.SetActive (false);
		mask.SetActive (false);
		EcgScreen.SetActive (false);
		iTween.MoveTo (Tray, iTween.Hash ("x", -5.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		OilCream.GetComponent<Animator> ().enabled = true;
		GameManager.Instance.Tube = true;
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
	}
	public void AllDone(){
		StarParticles.SetActive (false);
	}
}
