using UnityEngine;

/// <summary>
/// Plays the music and the effects; the sound status turns the listener's volume on or off.
/// </summary>
public class SoundsHandler : MonoBehaviour
{
	public static SoundsHandler Instance;

	public AudioSource src_Music;
	public AudioSource src_Effects;
	// Indexed by eBGSoundSource and eEffectSoundSource.
	public AudioClip[] clip_BGSounds;
	public AudioClip[] clip_Effects;

	void Awake()
	{
		Instance = this;
	}

	public void OnChangeBGSound(eBGSoundSource source)
	{
		src_Music.clip = clip_BGSounds[(int)source];
		src_Music.Play();
	}

	public void OnPlayEffect(eEffectSoundSource source)
	{
		src_Effects.PlayOneShot(clip_Effects[(int)source]);
	}

	public void ChangeSoundState()
	{
		StaticVariables.iSoundStatus = StaticVariables.iSoundStatus == 1 ? 0 : 1;
		AudioListener.volume = StaticVariables.iSoundStatus;
	}
}
