/*
 * Runs a timed reveal: Start turns WeightClock's first child to z = 200 over 5 seconds and logs an
 * EmergencyScene event through RALNELOR.Instance. PopUp, invoked after the same 5 seconds, then
 * swaps the clock and light for OPTText and NextButton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Emergency : MonoBehaviour
{
	public GameObject WeightClock;

	public GameObject NextButton;

	public GameObject Light;

	public GameObject OPTText;

	public GameObject Loading;

	private void Start()
	{
		RALNELOR.Instance.LogEvent("EmergencyScene");
		iTween.RotateTo(WeightClock.transform.GetChild(0).gameObject, iTween.Hash(
			"z",
			200f,
			"time",
			5f,
			"easetype",
			iTween.EaseType.linear
		));
		// The 5-second delay equals the rotation time above.
		Invoke("PopUp", 5f);
	}

	private void Update()
	{
	}

	public void PopUp()
	{
		WeightClock.SetActive(false);
		Light.SetActive(false);
		OPTText.SetActive(true);
		NextButton.SetActive(true);
	}

	public void onComplete()
	{
	}

	public void nextButton()
	{
		SceneManager.LoadScene(7);
	}

	public void BackButton()
	{
		SceneManager.LoadScene(2);
	}
}
