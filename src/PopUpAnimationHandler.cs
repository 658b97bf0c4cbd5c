using System.Collections;
using UnityEngine;

/// <summary>
/// On a popup (settings, daily bonus): scales it in, then hands over the state, and scales it out.
/// </summary>
public class PopUpAnimationHandler : MonoBehaviour
{
	public float f_AnimTime = 0.3f;

	public IEnumerator EntryAnimation(eGameState state)
	{
		yield return Scale(0f, 1f);
		StaticVariables.mGameState = state;
	}

	public IEnumerator ExitAnimation()
	{
		yield return Scale(1f, 0f);
		gameObject.SetActive(false);
	}

	IEnumerator Scale(float from, float to)
	{
		for (float t = 0f; t < f_AnimTime; t += Time.deltaTime)
		{
			transform.localScale = Vector3.one * (from + (to - from) * t / f_AnimTime);
			yield return null;
		}
		transform.localScale = Vector3.one * to;
	}
}
