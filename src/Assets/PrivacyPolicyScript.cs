/*
 * Awake loads build index 1 at once when the PlayerPrefs key "Accepted" equals 1. AcceptPolicy
 * writes that 1 and loads the same scene, so the panel appears only until it is accepted. readMore
 * opens the policy page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrivacyPolicyScript : MonoBehaviour {
	public GameObject Panel;
	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("Accepted") == 1) {
			Panel.SetActive (false);
			SceneManager.LoadScene (1);
		}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AcceptPolicy(){
		PlayerPrefs.SetInt ("Accepted", 1);
		SceneManager.LoadScene (1);
	}

	public void readMore(){
		Application.OpenURL("http://www.taldefen.example/privacy-policy/");
	}
}
