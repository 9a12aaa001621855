/*
 * Moves alpha in a straight line to 1 or 0 over about one second of frame time, then sets it
 * exactly to the target.
 */
using UnityEngine;
using System.Collections;

public class Fader : MonoBehaviour
{
	public float alpha = 1;

	//TRUE: TO BLACK, FALSE: TO THE SCENE
	public void Fade(bool dark)
	{
		StartCoroutine(FadeTo(dark ? 1 : 0));
	}

	private IEnumerator FadeTo(float to)
	{
		float from = alpha;
		for(float t = 0; t < 1; t += Time.deltaTime)
		{
			alpha = from + (to - from) * t;
			yield return null;
		}
		alpha = to;
	}
}
