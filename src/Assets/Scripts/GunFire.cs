/*
 * Draggable gun that moves only sideways. Its x is clamped to -2.61..2.61, its y is kept and its z
 * is forced to 0. On release it asks the MiniGame found at start to fire from its current
 * position.
 */
using UnityEngine;

public class GunFire : MonoBehaviour
{

	Vector3 screenPoint;
	Vector3 offset;

	MiniGame objScript;

	void Start ()
	{
		objScript = FindObjectOfType (typeof(MiniGame)) as MiniGame;
	}
	
	void OnMouseDown ()
	{
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		// The stored screen depth is reused while dragging so the cursor maps to the same plane as
		// the gun.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	void OnMouseUp ()
	{
		objScript.firePressed (gameObject.transform.position);
	}

	void OnMouseDrag ()
	{
		Vector3 cursorPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint (cursorPoint) + offset;
		transform.position = new Vector3 (Mathf.Clamp (cursorPosition.x, -2.61f, 2.61f), gameObject.transform.position.y, 0.0f);
	}
}
