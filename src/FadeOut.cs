using UnityEngine;

public class FadeOut : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.GetComponent<tk2dSprite>().color = new Color(base.gameObject.GetComponent<tk2dSprite>().color.r, base.gameObject.GetComponent<tk2dSprite>().color.g, base.gameObject.GetComponent<tk2dSprite>().color.b, 1f);
	}

	private void Update()
	{
		base.gameObject.GetComponent<tk2dSprite>().color = new Color(base.gameObject.GetComponent<tk2dSprite>().color.r, base.gameObject.GetComponent<tk2dSprite>().color.g, base.gameObject.GetComponent<tk2dSprite>().color.b, base.gameObject.GetComponent<tk2dSprite>().color.a - 0.05f);
	}
}
