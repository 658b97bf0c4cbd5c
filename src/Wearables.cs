/// <summary>
/// What a character carries or does; AIAnimationHandler shows the accessories and picks the
/// animation variants from these flags.
/// </summary>
[System.Serializable]
public class Wearables
{
	public bool Hat;
	public bool Gun;
	public bool Suitcase;
	public bool Headphone;
	public bool Bag;
	public bool SuicideBomb;
	public bool Sit;
	public bool Phone;
}
