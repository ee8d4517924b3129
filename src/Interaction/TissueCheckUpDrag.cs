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
			base.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			base.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			ScreenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
			Offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			base.gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}

	private void OnMouseUp()
	{
		if (!IsDone)
		{
			base.gameObject.GetComponent<AudioSource>().enabled = false;
			Pbar.SetActive(false);
			base.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			base.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			GameObject gameObject = base.gameObject;
			Vector3 position = new Vector3(-1.73f, -2.56f, 0f);
			gameObject.transform.position = position;
			base.gameObject.GetComponent<ScaleTo>().enabled = true;
		}
	}

	private void OnMouseDrag()
	{
		if (!isDragging)
		{
			Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			Vector3 vector = Camera.main.ScreenToWorldPoint(position) + Offset;
			base.transform.position = vector;
			if (base.gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds) && TubeEffect.GetComponent<BoxCollider>().enabled)
			{
				base.gameObject.GetComponent<AudioSource>().enabled = true;
				TubeEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, TubeEffect.GetComponent<tk2dSprite>().color.a - 0.005f);
				Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1f);
				if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
				{
					base.gameObject.GetComponent<AudioSource>().enabled = false;
					isDragging = true;
					IsDone = true;
					BaloonParticles.SetActive(true);
					Pbar.SetActive(false);
					NextButton.SetActive(true);
					base.gameObject.transform.GetChild(0).gameObject.SetActive(true);
					base.gameObject.transform.GetChild(1).gameObject.SetActive(false);
					GameObject gameObject = base.gameObject;
					Vector3 position2 = new Vector3(-2.18f, -2.56f, 0f);
					gameObject.transform.position = position2;
					iTween.MoveTo(Tray, iTween.Hash(new object[]
					{
						"x",
						-8f,
						"time",
						0.5f,
						"easetype",
						iTween.EaseType.linear
					}));
					iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",
						-8f,
						"time",
						0.5f,
						"easetype",
						iTween.EaseType.linear
					}));
				}
			}
		}
	}
}
