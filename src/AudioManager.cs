using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance;
	// One clip per SoundEffectType, in its order.
	public AudioClip[] effectClips;
	public AudioSource effectSource;

	void Awake() {
		Instance = this;
	}

	public void PlayEffectSound(SoundEffectType type) {
		effectSource.clip = effectClips[(int)type];
		effectSource.Play();
	}
}
