using System.Collections;
using UnityEngine;

/// <summary>
/// On a popup (settings, daily bonus): scales it in, then hands over the state, and scales it out.
/// </summary>
public class PopUpAnimationHandler : MenuAnimationHandler
{
	public IEnumerator EntryAnimation(eGameState state)
	{
		return StartEntry(state, 0f);
	}

	protected override void Show(float amount)
	{
		transform.localScale = Vector3.one * amount;
	}
}
