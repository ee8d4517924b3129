/*
 * Fades this object's tk2dSprite out: Start resets alpha to 1, and every frame Update subtracts
 * 0.05 while leaving the colour channels unchanged.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour
{
	private void Start()
	{
		gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g, gameObject.GetComponent<tk2dSprite>().color.b, 1f);
	}

	private void Update()
	{
		// Starting from 1, alpha reaches 0 after 20 frames.
		gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g, gameObject.GetComponent<tk2dSprite>().color.b, gameObject.GetComponent<tk2dSprite>().color.a - 0.05f);
	}
}
