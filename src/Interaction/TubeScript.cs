/*
 * Tube application step: pressing tilts the tube to z = -33.27, fixes its scale at 0.6 and shows
 * TubePointer, and releasing early rotates it back to rest. Touching TubePoint locks the step,
 * plays audio and grows TubePoint to scale 1 over 3 seconds, while an Invoke calls OnDone after
 * the same 3 seconds. OnDone starts Spray's animator, sets GameManager.Instance.Spray and slides
 * the tube and Tray out. Tray's arrival calls onDone, which hides the stars and deactivates the
 * tube.
 */
using UnityEngine;

public class TubeScript : MonoBehaviour
{
	public GameObject TubePointer;

	public GameObject StarParticles;

	public GameObject Spray;

	public GameObject Tray;

	public GameObject TubePoint;

	private Vector3 ScreenPoint;

	private Vector3 Offset;

	private bool IsDone;

	private bool isDragging = false;

	private void Start()
	{
		TubePoint.SetActive(true);
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (!IsDone)
		{
			TubePointer.SetActive(true);
			iTween.RotateTo(gameObject, iTween.Hash(
				"z",
				-33.27f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			gameObject.GetComponent<ScaleTo>().enabled = false;
			gameObject.transform.localScale = new Vector3(0.60f, 0.60f, 0.60f);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		}
	}

	private void OnMouseUp()
	{
		if (!IsDone)
		{
			TubePointer.SetActive(false);
			gameObject.GetComponent<ScaleTo>().enabled = true;
			iTween.RotateTo(gameObject, iTween.Hash(
				"z",
				0f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
			// This is the rest position the tube snaps back to on an early release.
			gameObject.transform.position = new Vector3(-1.78f, -2.68f, 0f);
		}
	}

	private void OnMouseDrag()
	{
		if (!isDragging)
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
			transform.position = curPosition;
			if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubePoint.GetComponent<BoxCollider>().bounds) && TubePoint.GetComponent<BoxCollider>().enabled)
			{
				TubePointer.SetActive(false);
				gameObject.GetComponent<AudioSource>().enabled = true;
				IsDone = true;
				// Both flags stop further dragging and make press and release do nothing.
				isDragging = true;
				gameObject.transform.position = new Vector3(-0.4f, -2.03f, 0f);
				iTween.ScaleTo(TubePoint, iTween.Hash(
					"x",
					1f,
					"y",
					1f,
					"time",
					3f,
					"easetype",
					iTween.EaseType.linear
				));
				// The delay matches the 3-second scale tween, so OnDone runs as TubePoint finishes
				// growing.
				Invoke("OnDone", 3f);
			}
		}
	}

	/// <summary>
	/// OnDone and onDone differ only in case: Invoke targets OnDone, while iTween's "oncomplete"
	/// targets onDone.
	/// </summary>
	public void OnDone()
	{
		gameObject.GetComponent<AudioSource>().enabled = false;
		StarParticles.SetActive(true);
		Spray.GetComponent<Animator>().enabled = true;
		GameManager.Instance.Spray = true;
		iTween.RotateTo(gameObject, iTween.Hash(
			"z",
			0f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		));
		gameObject.transform.position = new Vector3(-2.35f, -2.68f, 0f);
		iTween.MoveTo(gameObject, iTween.Hash(
			"x",
			-5f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		));
		iTween.MoveTo(Tray, iTween.Hash(
			"x",
			-8f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"onDone",
			"oncompletetarget",
			gameObject
		));
	}

	public void onDone()
	{
		StarParticles.SetActive(false);
		gameObject.transform.position = new Vector3(-8.0f, -2.6f, 0f);
		gameObject.SetActive(false);
	}
}
