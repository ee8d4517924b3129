/*
 * Drag interaction for one fruit. A hit on AppleObject's collider adds one to the shared
 * GameManager.Instance.FruitEatCount, plays AppleObject's and the character's animations, and
 * locks every fruit for 4 seconds. Alldone then unlocks them, shows stars and slides AppleObject
 * to x = -7, and OnComplete hides the stars a second later.
 */
using UnityEngine;

public class AppleDrag : MonoBehaviour
{
	public GameObject NextButton;

	public GameObject[] Allfruits;

	public GameObject StarParticles;

	public GameObject Character1;

	public GameObject AppleObject;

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
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Offset keeps the grab point under the cursor, so the apple does not jump its centre
			// to the pointer when dragging starts.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}

	private void OnMouseUp()
	{
		if (!IsDone)
		{
			// Without a hit, release snaps the apple back to its resting spot.
			gameObject.transform.position = new Vector3(-0.18f, -3.66f, 0f);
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
			if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(AppleObject.GetComponent<BoxCollider>().bounds) && AppleObject.GetComponent<BoxCollider>().enabled)
			{
				GameManager.Instance.FruitEatCount++;
				Debug.Log(GameManager.Instance.FruitEatCount);
				// Six counted fruits, summed across every script sharing this counter, reveal
				// NextButton, and the counter then restarts. For example, the sixth hit goes 5 to
				// 6, then to 0.
				if (GameManager.Instance.FruitEatCount == 6)
				{
					NextButton.SetActive(true);
					GameManager.Instance.FruitEatCount = 0;
				}
				gameObject.SetActive(false);
				iTween.MoveTo(gameObject, iTween.Hash(
					"x",
					7f,
					"time",
					0f,
					"easetype",
					iTween.EaseType.linear
				));
				AppleObject.GetComponent<Animator>().enabled = true;
				Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
				// Disabling every fruit collider blocks further presses until Alldone re-enables
				// them 4 seconds later.
				for (int i = 0; i < Allfruits.Length; i++)
				{
					Allfruits[i].GetComponent<BoxCollider>().enabled = false;
				}
				Invoke("Alldone", 4f);
			}
		}
	}

	public void Alldone()
	{
		for (int i = 0; i < Allfruits.Length; i++)
		{
			Allfruits[i].GetComponent<BoxCollider>().enabled = true;
		}
		StarParticles.SetActive(true);
		Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(AppleObject, iTween.Hash(
			"x",
			-7f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		));
		Invoke("OnComplete", 1f);
	}

	public void OnComplete()
	{
		StarParticles.SetActive(false);
	}
}
