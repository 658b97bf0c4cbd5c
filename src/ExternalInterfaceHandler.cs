using UnityEngine;

/// <summary>
/// The game's bridge to the ads, the store pages and sign-in.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public static ExternalInterfaceHandler Instance;

	public string str_RateURL;
	public string str_PromoURL;
	// Saved once the player has gone to rate the game, so the rate button stays hidden.
	private static string str_Rated = "rated";

	void Awake()
	{
		Instance = this;
	}

	public void OnExternalCallFromGame(eBUTTON_CALL_STATE state, string str_Data)
	{
		switch (state)
		{
			case eBUTTON_CALL_STATE.FREE500_BUTTON:
				AdManager.instance.ShowRewardVideo(500);
				break;
			case eBUTTON_CALL_STATE.RATE_BUTTON:
				PlayerPrefs.SetInt(str_Rated, 1);
				Application.OpenURL(str_RateURL);
				break;
			case eBUTTON_CALL_STATE.PROMO_BUTTON:
			case eBUTTON_CALL_STATE.FREE_GIFT:
				Application.OpenURL(str_PromoURL);
				break;
		}
	}

	public void OnPGSRelatedCalls(eBUTTON_CALL_STATE state)
	{
		if (state == eBUTTON_CALL_STATE.SIGNIN_BUTTON)
		{
			Social.localUser.Authenticate(success =>
			{
				if (success) { MenuHandler.Instance.OnSignedInResponse(); }
				else { MenuHandler.Instance.OnSignedOutResponse(); }
			});
		}
	}

	public bool getSocialButtonStatus(eBUTTON_CALL_STATE state)
	{
		switch (state)
		{
			case eBUTTON_CALL_STATE.RATE_BUTTON:
				return PlayerPrefs.HasKey(str_Rated);
			case eBUTTON_CALL_STATE.SIGNIN_BUTTON:
				return Social.localUser.authenticated;
			default:
				return false;
		}
	}
}
