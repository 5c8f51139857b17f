/*
 * Drives the player forward by physics, tracks health, and handles death and revival. Each physics
 * step, FixedUpdate sets the velocity along the facing direction while the player is alive and the
 * game is not paused. Health applies damage or healing, slows the player on hits and calls Death
 * at zero. Death saves best scores, freezes the body and shows the death interface. Once the game
 * is paused with that interface up and no ad playing, Update plays the reborn animation and calls
 * Reborn after the clip's length. The static mov and playerState fields share this state with
 * other scripts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Movement : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other scripts such as Tutorial can reach the player's Movement without a
	/// lookup.
	/// </summary>
	public static Movement mov;
	private Rigidbody _rg;
	private Transform _tr;
	public float speed;
	/// <summary>
	/// The inspector speed saved in Awake; it is the lower bound of every speed clamp, so damage
	/// never slows the player below the starting pace.
	/// </summary>
	private float startSpeed;
	public float maxSpeed;
	public float deltaSpeed;
	public static PlayerState playerState;
	public GameObject deathInterface;
	public GameObject reklama;
	public GameObject gameInterface;
	public AnimationClip liftAnim;
	public AnimationClip liftMoveAnim;
	public AnimationClip playerDoorConnectAnim;
	public AnimationClip reborn;
	public GameObject footSteep;
	public int health;
	private float sY; //позиция по y для ресурекшена

	void Awake () {
		_rg = rigidbody;
		_tr = transform;
		playerState = PlayerState.alive;
		startSpeed = speed;
		health = 100;

		sY = _tr.position.y;
		reklama.SetActive(false);
		mov = GetComponent<Movement>();
	}

	void Update () {
		// This branch runs once per revival because it clears pause itself, so the check fails on
		// the next frame; Reborn is delayed by the clip length so physics resumes only after the
		// animation.
		if(InstCTRL.pause && deathInterface.activeInHierarchy && !Advertisement.isShowing) {
			Time.timeScale = 1f;
			InstCTRL.pause = false;
			_tr.SendMessage("AnimationHelper", "Reborn", SendMessageOptions.RequireReceiver);
			deathInterface.SetActive(false);
			gameInterface.SetActive(true);
			Invoke("Reborn",reborn.length);
		}
	}

	void FixedUpdate () {
		if(!InstCTRL.pause && playerState == PlayerState.alive) {
			// The whole velocity is overwritten every step, including its vertical part, so the
			// body only moves along forward at the current speed.
			_rg.velocity = _tr.forward * speed ;
		}
	}

	private void UpSpeed() {
		// через время ускоряемся
		if(speed < maxSpeed) { speed += deltaSpeed; }
	}

	private void Death () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so any first positive score becomes the
		// record.
		if(InstCTRL.score > PlayerPrefs.GetInt("BestScore")) {
			PlayerPrefs.SetInt("BestScore", InstCTRL.score);
			PlayerPrefs.Save();
		}

		// A second record is kept per gift, under BestScore followed by the name of the current
		// gift state.
		if(InstCTRL.score > PlayerPrefs.GetInt("BestScore" + GiftHelper.giftName[(int)GiftHelper.giftState])) {
			PlayerPrefs.SetInt("BestScore" + GiftHelper.giftName[(int)GiftHelper.giftState], InstCTRL.score);
			PlayerPrefs.Save();
		}

		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			SA_Singleton<GooglePlayManager>.instance.submitScoreById ("YOUR_LEADERBOARD_ID",InstCTRL.score);
		}

		// The ad offer appears only if an ad is ready and the second chance is not yet used;
		// otherwise a leftover offer is hidden.
		if(Advertisement.isReady() && !InstCTRL.secondChance) {
			reklama.SetActive(true);
		} else if (reklama.activeInHierarchy) {
			reklama.SetActive(false);
		}

		playerState = PlayerState.death; //обновляем состояние игрока
		// Velocity is cleared only while the body is still dynamic; it is then made kinematic so
		// physics stops moving it until Reborn.
		if(!_rg.isKinematic) { _rg.velocity = Vector3.zero; }
		_rg.isKinematic = true;
		_tr.SendMessage("AnimationHelper", "Death", SendMessageOptions.RequireReceiver); //запускаем анимацию смерти
		audio.Play(); //исполняем музыку смерти
		footSteep.SetActive(false);
		deathInterface.SetActive(true); //включаем интерфейс смерти
		gameInterface.SetActive(false); //выключаем игровой интерфейс
	}

	private void Reborn() {
		_rg.isKinematic = false;
		playerState = PlayerState.alive;
		footSteep.SetActive(true);
		// Restores the height saved in Awake while keeping the x and z where the player died.
		_tr.position = new Vector3(_tr.position.x, sY, _tr.position.z);
		// Revival costs speed, but the clamp keeps it at least startSpeed; for example, with a
		// start of 8, 12 becomes 6 and is raised back to 8.
		speed -= 6f;
		speed = Mathf.Clamp(speed, startSpeed, maxSpeed);
		// Health is 0 after death, so adding 45 gives 45; the positive amount skips the damage
		// branch but still redraws the health bar.
		Health(45);
	}

	private void End () { //анимация поднятия лифта
		animation.Play(liftAnim.name);
	}

	private void EndComics () { //подъем в воздух!
		animation.Play(liftMoveAnim.name);
		Invoke("LiftComics",3f);
	}

	private void LiftComics () { // the comics: the next level in build order
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public enum PlayerState { alive, death, end, start }

	/// <summary>
	/// Death is checked before the 0–100 clamp. For example, 30 health taking -40 reaches -10 and
	/// calls Death, then is clamped to 0. The slowdown and hit feedback apply only to surviving
	/// damage.
	/// </summary>
	public void Health (int h) {
		health += h;
		if(health <= 0) { Death(); } else if (h < 0) { // фильтрую на умирание и урон
			SoundCTRL.ctrl.BumSound();
			_tr.SendMessage("AnimationHelper", "Bum", SendMessageOptions.RequireReceiver); //запускаем анимацию получения урона

			speed -= 1.8f; // обрабатываем ситуацию скоростью
			speed = Mathf.Clamp(speed, startSpeed, maxSpeed);
		}
		health = Mathf.Clamp(health, 0, 100); // убираем возможность предела
		// health/100f is float division, so 45 health gives a bar x scale of 0.45.
		gameInterface.transform.Find("Image/Health").localScale = new Vector3 (health/100f, 11f, 1); //меняем скейл 
	}
}
