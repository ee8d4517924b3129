/*
 * Lists the germs present when the mini game starts, spawns the fire prefab at a given position on
 * request, and on completion marks the mini game done and loads build index 7.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MiniGame : MonoBehaviour
{
	public GameObject fire;
	public GameObject glassEffect;
	public List<GameObject> currentGerms;

	void Start ()
	{
		currentGerms = new List<GameObject> ();
		foreach (Germ germ in FindObjectsOfType<Germ> ()) {
			currentGerms.Add (germ.gameObject);
		}
	}

	public void firePressed (Vector3 position)
	{
		Instantiate (fire, position, Quaternion.identity);
	}

	// 1: the last germ is gone, 0: the time ran out.
	public void gameComplete (int result)
	{
		Debug.Log ("MiniGame complete: " + result);
		GameManager.Instance.MiniGameComp = true;
		SceneManager.LoadScene (7);
	}
}
