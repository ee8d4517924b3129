/*
 * Drives a dressing scene. On start it shows Baby1 or Baby2 to match
 * GameManager.Instance.Character. If GameManager.Instance.MiniGameComp is set, it also hides the
 * scissors and Vein objects, slides Bandage in and clears the flag. UI buttons then pick one of
 * five suits, which are children 0–4 of BabySuit, and store the choice in
 * GameManager.Instance.BabyNo. After that they pick one of five items from children 5–9, with each
 * pick flashing StarParticles for one second through AllDone. NextButton swaps PanelSuit for
 * PanelNip between the two steps, and NextAfterNipFunc loads build index 9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BabySceneScript : MonoBehaviour {

	public GameObject Baby1,Baby2,StarParticles;
	public GameObject Sizzer1,Sizzer2,Sizzer3,Vein,Bandage,PanelNip, PanelSuit, next, NextAfterNip,baby,BabySuit,PopUp;

	// Use this for initialization
	void Start () {
		RALNELOR.Instance.LogEvent ("BabyScene");
		AdsCalling.Instance.ShowCrossPromotion ();
		// Character 0 shows Baby1 and 1 shows Baby2; any other value leaves both as they were
		// placed in the scene.
		if (GameManager.Instance.Character == 0) {
			Baby1.SetActive (true);
			Baby2.SetActive (false);
		}
		if (GameManager.Instance.Character == 1) {
			Baby2.SetActive (true);
			Baby1.SetActive (false);
		}
		// MiniGameComp is cleared inside this block, so the bandage setup runs once per time the
		// flag is set.
		if (GameManager.Instance.MiniGameComp == true) {
			Sizzer1.SetActive (false);
			Sizzer2.SetActive (false);
			Sizzer3.SetActive (false);
			Vein.SetActive (false);
			Bandage.SetActive (true);
			// Slides Bandage to world x = 0 over 0.5 s; y and z keep their current values.
			iTween.MoveTo(Bandage,iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
			GameManager.Instance.MiniGameComp = false;
			if (GameManager.Instance.Character == 0) {
				Baby1.SetActive (true);
				Baby2.SetActive (false);
			}
			if (GameManager.Instance.Character == 1) {
				Baby2.SetActive (true);
				Baby1.SetActive (false);
			}
		}
	}
	#region BackButton
	public void BackButton(){
		PopUp.SetActive(true);
	}
	/// <summary>
	/// Called from the popup that BackButton opens; it loads build index 2.
	/// </summary>
	public void onYesClick(){
		SceneManager.LoadScene(2);
	}
	/// <summary>
	/// Escape only closes the popup; it never opens it or leaves the scene.
	/// </summary>
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)){ 
			PopUp.SetActive(false);
		}
	}
	#endregion
	public void NextButton(){
		PanelNip.SetActive (true);
		PanelSuit.SetActive (false);
		// next is hidden here, and each SuitN method shows it again.
		next.SetActive (false);
	}

	public void AllDone(){
		StarParticles.SetActive (false);
	}
	/// <summary>
	/// Suit0–Suit4 differ only in the BabyNo they store and the child they show. All five children
	/// 0–4 are hidden first so exactly one stays active; for example, Suit3 leaves only child 3 on.
	/// BabySuit needs at least five children, or GetChild throws.
	/// </summary>
	public void Suit0(){
		StarParticles.SetActive (true);
		// Invoke calls AllDone by name one second later. A second tap within that second queues
		// another call and does not replace the first.
		Invoke ("AllDone", 1f);
		GameManager.Instance.BabyNo = 0;
		for(int i=0; i<5;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (0).gameObject.SetActive (true);
		baby.SetActive (false);
		Baby2.SetActive (false);
		next.SetActive (true);
		Bandage.SetActive (false);
	}

	public void Suit1(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		GameManager.Instance.BabyNo = 1;
		for(int i=0; i<5;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (1).gameObject.SetActive (true);
		baby.SetActive (false);
		Baby2.SetActive (false);
		next.SetActive (true);
		Bandage.SetActive (false);
	}
	public void Suit2(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		GameManager.Instance.BabyNo = 2;
		for(int i=0; i<5;i++)
			BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (2).gameObject.SetActive (true);
		baby.SetActive (false);
		Baby2.SetActive (false);
		next.SetActive (true);
		Bandage.SetActive (false);
	}
	public void Suit3(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		GameManager.Instance.BabyNo = 3;
		for(int i=0; i<5;i++)
			BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (3).gameObject.SetActive (true);
		baby.SetActive (false);
		Baby2.SetActive (false);
		next.SetActive (true);
		Bandage.SetActive (false);
	}
	public void Suit4(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		GameManager.Instance.BabyNo = 4;
		for(int i=0; i<5;i++)
			BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (4).gameObject.SetActive (true);
		baby.SetActive (false);
		Baby2.SetActive (false);
		next.SetActive (true);
		Bandage.SetActive (false);
	}
	#region Nip 
	/// <summary>
	/// Nip1–Nip5 work like the suit methods over children 5–9; for example, Nip3 leaves only child
	/// 7 active. They do not write BabyNo, and BabySuit needs at least ten children.
	/// </summary>
	public void Nip1(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		for (int i = 5; i < 10; i++)
			BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (5).gameObject.SetActive (true);
		NextAfterNip.SetActive (true);
	}

	public void Nip2(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		for(int i=5;i<10;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (6).gameObject.SetActive (true);
		NextAfterNip.SetActive (true);
	}
	public void Nip3(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		for(int i=5;i<10;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (7).gameObject.SetActive (true);
		NextAfterNip.SetActive (true);
	}
	public void Nip4(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		for(int i=5;i<10;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (8).gameObject.SetActive (true);
		NextAfterNip.SetActive (true);
	}
	public void Nip5(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1f);
		for(int i=5;i<10;i++)
		BabySuit.transform.GetChild (i).gameObject.SetActive (false);
		BabySuit.transform.GetChild (9).gameObject.SetActive (true);
		NextAfterNip.SetActive (true);
	}
	#endregion
	public void NextAfterNipFunc(){
		SceneManager.LoadScene (9);
	}
}
