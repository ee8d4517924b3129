/*
 * Handles a drag-to-target cutting tool. Pressing shows WoundPointer, tweens the scale to 0.4 and
 * disables ScaleTo. Releasing early tweens it back to 0.3 at (0.087, -3.44, 0). When its
 * BoxCollider overlaps OnClickEffect's enabled collider, the sound turns on, both flags lock
 * further input, and a two-second grow to scale 2 ends in onComplete. That method stops the sound,
 * hides OnClickEffect and loads build index 8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CuttingEffectClick : MonoBehaviour
{
	public GameObject WoundPointer,OnClickEffect;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	bool IsDone,isDragging=false;
	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnMouseDown ()
	{
		if (IsDone == false) {
			WoundPointer.SetActive (true);
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.4f, "y", 0.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
		}
	}

	void OnMouseUp ()
	{
		if (IsDone == false) {
			WoundPointer.SetActive (false);
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.3f, "y", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (0.087f, -3.44f, 0);
			gameObject.GetComponent<ScaleTo>().enabled = true;
		}
	}

	void OnMouseDrag ()
	{
		// isDragging becomes true only on a hit, so after that dragging no longer moves the
		// object.
		if (isDragging)
			return;
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint (currentScreenPoint) + Offset;
		transform.position = currentPosition;
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (OnClickEffect.GetComponent<BoxCollider> ().bounds) && OnClickEffect.GetComponent<BoxCollider> ().enabled == true) {
			gameObject.GetComponent<AudioSource> ().enabled = true;
			WoundPointer.SetActive (false);
			IsDone = true;
			isDragging = true;
			// oncomplete names the method and oncompletetarget the object that receives it, so
			// onComplete on this object runs when the 2 s grow ends.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 2.0f, "y", 2.0f, "time", 2f, "easetype", iTween.EaseType.linear,"oncomplete","onComplete","oncompletetarget",gameObject));
		}
	}
	public void onComplete(){
		gameObject.GetComponent<AudioSource> ().enabled = false;
		OnClickEffect.SetActive (false);
		SceneManager.LoadScene (8);
	}
}
