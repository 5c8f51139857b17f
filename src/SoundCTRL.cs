/*
 * Central audio controller, reached through the static ctrl set in Awake. SoundChecker picks the
 * step clip, the hit clip and the music for the current gift state. BumSound and MagicSound then
 * play one-shots on this object's own AudioSource, so SoundChecker must run before BumSound for
 * connectClip to be set.
 */
using UnityEngine;

public class SoundCTRL : MonoBehaviour {
	
	AudioSource _audio;
	public AudioSource stepSource;
	public AudioSource musicSource;

	[Header("Step sounds")]
	public AudioClip manStep;
	public AudioClip cartStep;
	public AudioClip horseStep;
	[Header("Bum sounds")]
	public AudioClip manBum;
	public AudioClip cartBum;
	public AudioClip horseBum;
	[Header("Special")]
	public AudioClip magic;
	public AudioClip mainMusic;
	public AudioClip[] boomboxMusic;
	public AudioClip[] might;
	AudioClip connectClip;
	//Синглтон
	public static SoundCTRL ctrl;
	//В начале игры определяем к чему привязан контроллер
	void Awake () {
		_audio = GetComponent<AudioSource>();
		ctrl = GetComponent<SoundCTRL>();
	}

	public void SoundChecker() {
		// Each branch sets connectClip, but only the non-boombox branches change the step clip;
		// the boombox keeps the previous step sound and replaces the music.
		if(GiftHelper.giftState == GiftHelper.GiftState.horse) {
			stepSource.clip = horseStep;
			connectClip = horseBum;
		} else if (GiftHelper.giftState == GiftHelper.GiftState.cart) {
			stepSource.clip = cartStep;
			connectClip = cartBum;
		} else if (GiftHelper.giftState == GiftHelper.GiftState.boombox) {
			musicSource.Stop();
			// The integer Random.Range excludes its upper bound, so the index stays within 0 to
			// Length-1.
			musicSource.clip = boomboxMusic[Random.Range(0, boomboxMusic.Length)];
			musicSource.Play();
			musicSource.volume = 0.65f;
			connectClip = manBum;
		} else {
			stepSource.clip = manStep;
			connectClip = manBum;
			musicSource.clip = mainMusic;
			musicSource.volume = 0.2f;
		}
	}

	//Метод исполнения характерного звука урона от конкретного препятствия
	public void BumSound() {
		_audio.PlayOneShot(connectClip);
	}
	//Метод магии
	public void MagicSound() {
		if(GiftHelper.giftState == GiftHelper.GiftState.poter) {
			_audio.PlayOneShot(magic);
		}else if(GiftHelper.giftState == GiftHelper.GiftState.knife) {
			// Picks a random clip from might, with the index in 0 to Length-1.
			_audio.PlayOneShot(might[Random.Range(0, might.Length)]);
		}
	}
}
