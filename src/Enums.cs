/// <summary>
/// Named values that the menu, external-call and character code switch on; each member's int value
/// is its position, starting at zero.
/// </summary>
public enum eGameState { None, PAGE_ANIMATING, MAIN_MENU, LEVEL_SELECTION, SETTINGS, UPGRADES }

public enum eDEVICEQUALITY { Low }

// Indexes of SoundsHandler's clip arrays.
public enum eBGSoundSource { MAIN_MENU }
public enum eEffectSoundSource { BUTTON_CLICK }

public enum eBUTTON_CALL_STATE { FREE500_BUTTON, RATE_BUTTON, FREE_GIFT, SIGNIN_BUTTON, PROMO_BUTTON, NO_ADS }

public enum eANIMATIONSTATE { Idle, Walk, Run, Dead, ShootPlayer, KneeDown }
