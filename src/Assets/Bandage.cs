/*
 * Lets the player drag the bandage onto BandagePointer. Pressing shows the pointer, tilts and
 * shrinks the bandage, and turns off its ScaleTo component. Releasing before a hit snaps it back
 * to (0, -3.63, 0) and turns ScaleTo on again. When the two BoxColliders overlap during a drag,
 * the bandage locks at (0, -0.59, 0), Cylinder slides in, and IsDone and isDragging block any
 * further input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bandage : MonoBehaviour
{
	public GameObject StarParticles,OxiMask,Cylinder,BandagePointer;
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
			BandagePointer.SetActive (true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", -10.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// Offset is the gap between the object and the cursor's world point at press time, so
			// the grab point stays under the finger instead of the object's centre jumping to it.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
		}
	}

	void OnMouseUp ()
	{
		// After a successful drop IsDone is true, so releasing no longer snaps the bandage back.
		if (IsDone == false) {
			BandagePointer.SetActive (false);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (-0.0f, -3.63f, 0);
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
		// The object is moved first and then tested. A hit counts only while the pointer's
		// collider is enabled.
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (BandagePointer.GetComponent<BoxCollider> ().bounds)&& BandagePointer.GetComponent<BoxCollider>().enabled==true) {
			BandagePointer.SetActive (false);
			gameObject.transform.position = new Vector3 (0f, -0.59f, 0f);
			IsDone = true;
			isDragging = true;
			Cylinder.SetActive (true);
			iTween.MoveTo(Cylinder,iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
			StarParticles.SetActive (true);
			Invoke ("AllDone", 1f);
		}
	}
	public void AllDone(){
		StarParticles.SetActive (false);
	}
}
