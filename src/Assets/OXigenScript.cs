/*
 * Runs the oxygen step on a single tap. The first OnMouseDown turns on the audio, stops iTween on
 * this object, resets its scale, moves OxygenMask to (0.1, MovePos) over 1 s and sets IsDone so
 * later taps do nothing. Four seconds later OnDone stops the audio and slides the mask and
 * cylinder to x = -5. It then handles each optional object that is assigned, Tray, Injection,
 * InjectionBottel, EcgScreen and Scroller, and skips each null one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OXigenScript : MonoBehaviour {

	public GameObject StarParticles, Scroller, EcgScreen, Injection,InjectionBottel,Tray,OxygenCylender,OxygenMask;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	bool IsDone=false;
	/// <summary>
	/// Target y for OxygenMask, set per instance.
	/// </summary>
	public float MovePos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown ()
	{
		if (IsDone == false) {
			gameObject.GetComponent<AudioSource> ().enabled = true;
			// Stopping this object's tweens before setting scale 1 keeps a running tween from
			// overwriting the reset.
			iTween.Stop (gameObject);
			gameObject.transform.localScale = new Vector3(1,1,1);
			iTween.MoveTo (OxygenMask, iTween.Hash ("x", 0.1f, "y", MovePos, "time", 1f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			IsDone = true;
			Invoke ("OnDone", 4f);
		}
	}

	public void OnDone ()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
		iTween.MoveTo (OxygenMask, iTween.Hash ("x", -5.0, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (OxygenCylender, iTween.Hash ("x", -5.0, "time", 0.5f, "easetype", iTween.EaseType.linear));
		if (Tray != null) {
			iTween.MoveTo (Tray, iTween.Hash ("x", -5.0, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		if (Injection != null) {
			Injection.SetActive (true);
			iTween.MoveTo (Injection, iTween.Hash ("x", -0.19, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		if (InjectionBottel != null) {
			InjectionBottel.SetActive (true);
			iTween.MoveTo (InjectionBottel, iTween.Hash ("x", -2.27, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		if (EcgScreen != null) {
			EcgScreen.GetComponent<Animator> ().enabled = true;
			// Also records in GameManager.Instance.EcgScreen that the ECG animation was started.
			GameManager.Instance.EcgScreen = true;
		}
		if (Scroller != null) {
			iTween.MoveTo (Scroller, iTween.Hash ("x", -6.27, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		StarParticles.SetActive(true);
		Invoke ("AllDone", 1f);
	}
	public void AllDone(){
		StarParticles.SetActive (false);
	}
}
