/*
 * Drifts a germ in random straight lines inside bounds taken from scene objects named xMin, xMax,
 * yMin and yMax. Each Fire-tagged contact shrinks its first child's x scale by 0.1. At 0.1 or less
 * the germ stops colliding and rendering, shows its third child, leaves MiniGame.currentGerms and
 * is destroyed a second later; emptying that list calls gameComplete(1).
 */
using UnityEngine;

public class Germ : MonoBehaviour
{

	public float velocidadMax = 0.05f;

	private float xMax;
	private float yMax;
	private float xMin;
	private float yMin;
	private float x;
	private float y;
	private float tiempo;
	private float angulo;
	MiniGame objScript;

	void Start ()
	{
		objScript = FindObjectOfType (typeof(MiniGame)) as MiniGame;
		// Bounds are read only when all four markers exist; otherwise they stay at 0.
		if (GameObject.Find ("xMin") != null && GameObject.Find ("yMax") != null &&
			GameObject.Find ("xMax") != null && GameObject.Find ("yMin") != null) {
			xMax = GameObject.Find ("xMax").transform.localPosition.x;
			yMax = GameObject.Find ("yMax").transform.localPosition.y;
			xMin = GameObject.Find ("xMin").transform.localPosition.x;
			yMin = GameObject.Find ("yMin").transform.localPosition.y;
		}


		// x and y are added to the local position every frame, so velocidadMax 0.05 caps movement
		// at 0.05 units per axis per frame.
		x = Random.Range (-velocidadMax, velocidadMax);
		y = Random.Range (-velocidadMax, velocidadMax);
		angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Fire") {
			GameObject glass = Instantiate (objScript.glassEffect, gameObject.transform.localPosition, Quaternion.identity) as GameObject;
			Destroy (glass, 0.7f);
			Destroy (other.gameObject);
			gameObject.transform.GetChild (0).gameObject.transform.localScale = new Vector3 (gameObject.transform.GetChild (0).gameObject.transform.localScale.x - 0.1f, gameObject.transform.GetChild (0).gameObject.transform.localScale.y, gameObject.transform.GetChild (0).gameObject.transform.localScale.z);
			gameObject.GetComponent<AudioSource> ().Play ();
		}

		// This check runs on every trigger entry, not only Fire hits, so a germ already at or
		// below 0.1 is retired by any contact.
		if (gameObject.transform.GetChild (0).gameObject.transform.localScale.x <= 0.1) {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Renderer> ().enabled = false;
			gameObject.transform.GetChild (2).gameObject.GetComponent<Renderer> ().enabled = true;
			objScript.currentGerms.Remove (gameObject);
			Destroy (gameObject, 1);
			gameObject.GetComponent<Germ> ().enabled = false;

			if (objScript.currentGerms.Count == 0) {
				objScript.gameComplete (1);
			}
		}
	}

	void Update ()
	{
		tiempo = tiempo + Time.deltaTime;

		// Crossing an edge re-rolls only that axis so it points back inside and restarts the
		// timer; past xMax, for example, x becomes a value between -velocidadMax and 0.
		if (transform.localPosition.x > xMax) {
			x = Random.Range (-velocidadMax, 0);
			angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
			tiempo = 0.0f;
		}
		if (transform.localPosition.x < xMin) {
			x = Random.Range (0, velocidadMax);
			angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
			tiempo = 0.0f;
		}
		if (transform.localPosition.y > yMax) {
			y = Random.Range (-velocidadMax, 0);
			angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
			tiempo = 0.0f;
		}
		if (transform.localPosition.y < yMin) {
			y = Random.Range (0, velocidadMax);
			angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
			tiempo = 0.0f;
		}

		// After more than a second without an edge crossing, both components are re-rolled for a
		// new direction.
		if (tiempo > 1.0) {
			x = Random.Range (-velocidadMax, velocidadMax);
			y = Random.Range (-velocidadMax, velocidadMax);
			angulo = Mathf.Atan2 (x, y) * Mathf.Rad2Deg + 90;
			tiempo = 0.0f;
		}

		transform.localPosition = new Vector3 (transform.localPosition.x + x, transform.localPosition.y + y, transform.localPosition.z);
	}
}
