/*
 * Handles the other piece that shares GameManager.Instance.point with PointEcgDrag2. Dragging it
 * onto CollisionPoint locks it at (-0.28, -0.36, -1) and adds one to the counter. If that makes 2,
 * Current appears and the audio plays. Five seconds later OnComplete hides the ECG pieces, Point2
 * and this object, resets point to 0, slides Tray away, starts OilCream's Animator and sets
 * GameManager.Instance.Tube.
 */
using UnityEngine;

public class PointsEcgDrag : MonoBehaviour
{

	public GameObject StarParticles,OilCream,Tray,Screen,mask,EcgScreen,Point2,Current,CollisionPoint;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	bool IsDone,isDragging=false;
	void Start ()
	{
		mask.SetActive (true);
	}

	void Update ()
	{

	}

	void OnMouseDown ()
	{
		if (IsDone == false) {
			CollisionPoint.SetActive (true);
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			// Grows to 1.2 by a 0.1 s tween, while PointEcgDrag2 sets its scale at once; ScaleTo
			// is switched off here and back on at release.
			iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.1f, "easetype", iTween.EaseType.linear));

		}
	}

	void OnMouseUp ()
	{
		if (IsDone == false) {
			CollisionPoint.SetActive (false);
			Debug.Log ("Hi");
			// An early release snaps the piece back to its start spot; after a hit, IsDone stops
			// this.
			gameObject.transform.position = new Vector3 (-2.29f, -2.69f, 0);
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
			gameObject.transform.position = new Vector3 (-0.28f, -0.36f, -1f);
			isDragging = true;
			IsDone = true;
			GameManager.Instance.point++;
			// The test is equality, so the finish fires only on the step from 1 to 2; a later
			// increment past 2 would not fire it.
			if (GameManager.Instance.point == 2) {
				Current.SetActive (true);
				gameObject.GetComponent<AudioSource> ().enabled = true;
				Invoke ("OnComplete", 5);
			}
		}
	}

	public void OnComplete ()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
		Screen.SetActive (false);
		// Resetting to 0 lets the counter start again from zero.
		GameManager.Instance.point = 0;
		Point2.SetActive (false);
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
