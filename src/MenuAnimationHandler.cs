using System.Collections;
using UnityEngine;

/// <summary>
/// On the menu page: fades the page in through its CanvasGroup, then hands over the state, and
/// fades it out again.
/// </summary>
public class MenuAnimationHandler : MonoBehaviour
{
	public float f_AnimTime = 0.3f;

	public IEnumerator StartEntry(eGameState state, float delay)
	{
		yield return new WaitForSeconds(delay);
		yield return Fade(0f, 1f);
		StaticVariables.mGameState = state;
	}

	public IEnumerator ExitAnimation()
	{
		yield return Fade(1f, 0f);
		gameObject.SetActive(false);
	}

	IEnumerator Fade(float from, float to)
	{
		CanvasGroup group = GetComponent<CanvasGroup>();
		for (float t = 0f; t < f_AnimTime; t += Time.deltaTime)
		{
			group.alpha = from + (to - from) * t / f_AnimTime;
			yield return null;
		}
		group.alpha = to;
	}
}
