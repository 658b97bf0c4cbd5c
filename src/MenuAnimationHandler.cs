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
		yield return Animate(0f, 1f);
		StaticVariables.mGameState = state;
	}

	public IEnumerator ExitAnimation()
	{
		yield return Animate(1f, 0f);
		gameObject.SetActive(false);
	}

	IEnumerator Animate(float from, float to)
	{
		for (float t = 0f; t < f_AnimTime; t += Time.deltaTime)
		{
			Show(from + (to - from) * t / f_AnimTime);
			yield return null;
		}
		Show(to);
	}

	// How far in the page is, from 0 (out) to 1 (in).
	protected virtual void Show(float amount)
	{
		GetComponent<CanvasGroup>().alpha = amount;
	}
}
