/*
 * Tissue rubbing step: each frame the grabbed tissue overlaps TubeEffect, the effect's alpha drops
 * by 0.005 and Pbar's first child grows by 0.005 in y. When the bar nears 1, audio stops, balloons
 * and NextButton show, and the tissue and Tray slide out to x = -8. Releasing early resets the
 * tissue's pose and position but keeps the bar and fade progress already made.
 */
using UnityEngine;

public class TissueCheckUpDrag : MonoBehaviour
{
	public GameObject BaloonParticles;

	public GameObject NextButton;

	public GameObject Tray;

	public GameObject Pbar;

	public GameObject TubeEffect;

	private Vector3 ScreenPoint;

	private Vector3 Offset;

	public bool IsDone;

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
			Pbar.SetActive(true);
			// Child 0 and child 1 are swapped while held, and swapped back on release or
			// completion.
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(1).gameObject.SetActive(true);
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}

	private void OnMouseUp()
	{
		if (!IsDone)
		{
			gameObject.GetComponent<AudioSource>().enabled = false;
			Pbar.SetActive(false);
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
			gameObject.transform.position = new Vector3(-1.73f, -2.56f, 0f);
			gameObject.GetComponent<ScaleTo>().enabled = true;
		}
	}

	private void OnMouseDrag()
	{
		if (!isDragging)
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
			transform.position = curPosition;
			if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds) && TubeEffect.GetComponent<BoxCollider>().enabled)
			{
				gameObject.GetComponent<AudioSource>().enabled = true;
				TubeEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, TubeEffect.GetComponent<tk2dSprite>().color.a - 0.005f);
				Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1f);
				// The check looks one step ahead: it passes once y reaches about 0.995. For
				// example, starting from 0, that takes roughly 199 frames of contact.
				if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
				{
					gameObject.GetComponent<AudioSource>().enabled = false;
					// Setting both flags ends the step, freezing dragging, press and release
					// handling.
					isDragging = true;
					IsDone = true;
					BaloonParticles.SetActive(true);
					Pbar.SetActive(false);
					NextButton.SetActive(true);
					gameObject.transform.GetChild(0).gameObject.SetActive(true);
					gameObject.transform.GetChild(1).gameObject.SetActive(false);
					gameObject.transform.position = new Vector3(-2.18f, -2.56f, 0f);
					iTween.MoveTo(Tray, iTween.Hash(
						"x",
						-8f,
						"time",
						0.5f,
						"easetype",
						iTween.EaseType.linear
					));
					iTween.MoveTo(gameObject, iTween.Hash(
						"x",
						-8f,
						"time",
						0.5f,
						"easetype",
						iTween.EaseType.linear
					));
				}
			}
		}
	}
}
