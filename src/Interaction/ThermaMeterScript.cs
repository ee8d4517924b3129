/*
 * Thermometer drag step: grabbing shows ThermaMeterPoint as the target and straightens the object,
 * and releasing early returns it, tilted, to its rest spot. Touching the target locks the step,
 * plays audio and grows ThermoBar's first child to y scale 1 over 1.5 seconds. iTween then calls
 * onComplete, which moves the thermometer and Tray out to x = -5. When Tray arrives, onDone hides
 * the object, starts Stetho's animator and sets GameManager.Instance.Stetho.
 */
using UnityEngine;

public class ThermaMeterScript : MonoBehaviour
{
	public GameObject StarParticles;

	public GameObject Stetho;

	public GameObject Tray;

	public GameObject ThermaMeterPoint;

	public GameObject ThermoBar;

	private Vector3 ScreenPoint;

	private Vector3 Offset;

	/// <summary>
	/// Once IsDone is set, press and release no longer move or rescale the object.
	/// </summary>
	private bool IsDone;

	private bool isDragging = false;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (!IsDone)
		{
			iTween.ScaleTo(gameObject, iTween.Hash(
				"x",
				0.60f,
				"y",
				0.60f,
				"time",
				0.10f,
				"easetype",
				iTween.EaseType.linear
			));
			iTween.RotateTo(gameObject, iTween.Hash(
				"z",
				0f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
			ThermaMeterPoint.SetActive(true);
			gameObject.GetComponent<ScaleTo>().enabled = false;
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		}
	}

	private void OnMouseUp()
	{
		ThermaMeterPoint.SetActive(false);
		if (!IsDone)
		{
			gameObject.GetComponent<ScaleTo>().enabled = true;
			iTween.ScaleTo(gameObject, iTween.Hash(
				"x",
				0.60f,
				"y",
				0.60f,
				"time",
				0.10f,
				"easetype",
				iTween.EaseType.linear
			));
			iTween.RotateTo(gameObject, iTween.Hash(
				"z",
				-60.0f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
			// This is the rest position for an early release; release rotates to z = -60, while
			// press rotates to 0.
			gameObject.transform.position = new Vector3(-1.84f, -2.68f, 0f);
		}
	}

	private void OnMouseDrag()
	{
		if (!isDragging)
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
			transform.position = curPosition;
			if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(ThermaMeterPoint.GetComponent<BoxCollider>().bounds))
			{
				gameObject.GetComponent<AudioSource>().enabled = true;
				IsDone = true;
				// Setting isDragging also stops OnMouseDrag from moving the object any further.
				isDragging = true;
				ThermaMeterPoint.SetActive(false);
				gameObject.transform.position = new Vector3(-0.19f, 1.45f, 0f);
				// Passing gameObject as "oncompletetarget" makes iTween call this script's
				// onComplete when the bar finishes filling.
				iTween.ScaleTo(ThermoBar.transform.GetChild(0).gameObject, iTween.Hash(
					"y",
					1f,
					"time",
					1.5f,
					"easetype",
					iTween.EaseType.linear,
					"oncomplete",
					"onComplete",
					"oncompletetarget",
					gameObject
				));
			}
		}
	}

	public void onComplete()
	{
		gameObject.GetComponent<AudioSource>().enabled = false;
		gameObject.transform.position = new Vector3(-2.49f, -2.68f, 0f);
		iTween.MoveTo(gameObject, iTween.Hash(
			"x",
			-5f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		));
		ThermoBar.SetActive(false);
		// onDone is triggered by Tray's arrival, not the thermometer's, one second after this
		// call.
		iTween.MoveTo(Tray, iTween.Hash(
			"x",
			-5f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"onDone",
			"oncompletetarget",
			gameObject
		));
		StarParticles.SetActive(true);
	}

	public void onDone()
	{
		StarParticles.SetActive(false);
		gameObject.transform.position = new Vector3(-8.0f, -2.6f, 0f);
		gameObject.SetActive(false);
		Stetho.GetComponent<Animator>().enabled = true;
		GameManager.Instance.Stetho = true;
	}
}
