/*
 * Lets the player drag a cotton object across a dust sprite to wipe it away. Pressing tilts it and
 * shows a progress bar and pointer. Dragging makes it follow the mouse, and each frame it overlaps
 * the dust, the dust fades and the bar grows. A full bar locks input, slides the object away and
 * brings in the suit panel; releasing early snaps it back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CottonDrag : MonoBehaviour {
	public GameObject StarParticles,SuitPanel,Tray,Pbar,pointer,DustEffect;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	/// <summary>
	/// IsDone gates the press and release handlers; isDragging stops OnMouseDrag once wiping is
	/// complete. Both are set together.
	/// </summary>
	bool IsDone,isDragging=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown ()
	{
		if (IsDone == false) {
			Pbar.SetActive (true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", -10.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// This grab offset is added back in OnMouseDrag so the object keeps its position
			// relative to the cursor instead of jumping.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			pointer.SetActive (true);
		}
	}

	void OnMouseUp ()
	{
		if (IsDone == false) {
			Pbar.SetActive (false);
			gameObject.GetComponent<AudioSource>().enabled = false;
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (0f, -3.45f, 0);
			pointer.SetActive(false);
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
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (DustEffect.GetComponent<BoxCollider> ().bounds)&& DustEffect.GetComponent<BoxCollider>().enabled==true) {
			gameObject.GetComponent<AudioSource>().enabled = true;
			pointer.SetActive(false);
			// Each overlapping frame lowers the dust alpha and raises the bar's y scale by 0.005,
			// so progress depends on the number of frames, not on distance moved.
			DustEffect.GetComponent<tk2dSprite>().color = new Color(1,1,1, DustEffect.GetComponent<tk2dSprite>().color.a - 0.005f);
			Pbar.transform.GetChild (0).transform.localScale = new Vector3 (1, Pbar.transform.GetChild (0).transform.localScale.y + 0.005f, 1);
			// This fires once y reaches 0.995, since 0.995 plus 0.005 floors to 1.
			if (Mathf.FloorToInt (Pbar.transform.GetChild (0).transform.localScale.y+0.005f) == 1) {
				IsDone = isDragging = true;
				gameObject.transform.position = new Vector3 (0f, -3.45f, 0f);
				// When the move finishes, iTween calls onDone on this object.
				iTween.MoveTo(gameObject,iTween.Hash("x",-5.0f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","onDone","oncompletetarget",gameObject));
				Pbar.SetActive (false);
				pointer.SetActive (false);
				StarParticles.SetActive (true);
				gameObject.GetComponent<AudioSource>().enabled = false;
				Invoke ("AllDone", 1f);
			}
		}
	}
	public void onDone(){
		// Hiding the object ends its input for good.
		gameObject.SetActive (false);
		iTween.MoveTo (Tray, iTween.Hash ("x", -8.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		SuitPanel.SetActive (true);
		iTween.MoveTo (SuitPanel, iTween.Hash ("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	public void AllDone(){
		StarParticles.SetActive (false);
	}
}
