/*
 * Mask drag step with two layouts chosen by isbaby. Pressing shows Pointer as a target at a height
 * set by isbaby, and releasing early tweens the mask back to rest. When MaskCollider overlaps
 * Pointer, the mask snaps into place at 0.9 scale, blinking stops with the eye renderer shown, and
 * onComplete runs 2.5 seconds later. The non-baby path of onComplete shows an interstitial, slides
 * Scroller and Tray out and starts ECG, while the baby path moves ECG to x = 0.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add a BoxCollider, which the OnMouse callbacks need in order to
/// receive clicks.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragMask : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public GameObject MaskCollider;

	public GameObject Scroller;

	public GameObject ECG;

	public GameObject StarParticle;

	public GameObject Tray;

	public GameObject EyeBlinking;

	public GameObject Pointer;

	public bool isbaby;

	private bool isDrag;

	private bool iscollide;

	private void OnMouseDown()
	{
		if (!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			if (!isbaby)
			{
				Pointer.transform.position = new Vector3(0.05f, 1.90f, 0f);
			}
			else
			{
				Pointer.transform.position = new Vector3(0.05f, 1.40f, 0f);
			}
			gameObject.transform.localScale = new Vector3(1f, 1f, 0f);
			Pointer.SetActive(true);
			gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}

	private void OnMouseUp()
	{
		if (!iscollide)
		{
			if (isbaby)
			{
				iTween.MoveTo(gameObject, new Vector3(0f, -3.71f, 0f), 0.2f);
			}
			else
			{
				iTween.MoveTo(gameObject, new Vector3(-1.73f, -2.88f, 0f), 0.2f);
			}
			gameObject.GetComponent<ScaleTo>().enabled = true;
			Pointer.SetActive(false);
		}
	}

	private void OnMouseDrag()
	{
		if (!isDrag)
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
			// The hit test uses the separate MaskCollider object, not this object's own collider,
			// against Pointer.
			if (MaskCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
			{
				isDrag = true;
				iscollide = true;
				Pointer.SetActive(false);
				Debug.Log("collide");
				EyeBlinking.GetComponent<Animator>().enabled = false;
				EyeBlinking.GetComponent<MeshRenderer>().enabled = true;
				if (!isbaby)
				{
					gameObject.transform.position = new Vector3(0.02f, 1.40f, 0f);
				}
				else
				{
					gameObject.transform.position = new Vector3(0.03f, 0.48f, 0f);
				}
				gameObject.transform.localScale = new Vector3(0.90f, 0.90f, 0f);
				Invoke("onComplete", 2.5f);
			}
		}
	}

	private void onComplete()
	{
		if (!isbaby)
		{
			AdsCalling.Instance.ShowInterstitial();
			// Scroller is optional; the null check lets a scene leave it unassigned.
			if (Scroller != null)
			{
				iTween.MoveTo(Scroller, iTween.Hash(
					"x",
					-6.27,
					"time",
					0.5f,
					"easetype",
					iTween.EaseType.linear
				));
			}
			ECG.GetComponent<Animator>().enabled = true;
			GameManager.Instance.EcgScreen = true;
			iTween.MoveTo(Tray, iTween.Hash(
				"x",
				-6.27f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
		}
		else
		{
			iTween.MoveTo(ECG, iTween.Hash(
				"x",
				0f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			));
		}
		EyeBlinking.GetComponent<Animator>().enabled = true;
		iTween.MoveTo(gameObject, iTween.Hash(
			"x",
			-6.27,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		));
		// Deactivating and then reactivating StarParticle makes its enable behaviour run again
		// even if it was already active.
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
	}
}
