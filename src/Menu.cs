/*
 * Escape during a live run opens the pause menu and freezes time; a second Escape unpauses and
 * reloads the current level.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public GameObject pauseMenu;

	void Start ()
	{
		if (pauseMenu.activeInHierarchy) {
			pauseMenu.SetActive (false);
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && Movement.playerState == Movement.PlayerState.alive) {
			if (!pauseMenu.activeInHierarchy) {
				pauseMenu.SetActive (true);
				Time.timeScale = 0;
				InstCTRL.pause = true;
			} else {
				Time.timeScale = 1;
				InstCTRL.pause = false;
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}

	/// <summary>
	/// ResumeGame continues without reloading and restores timeScale to 1.
	/// </summary>
	public void ResumeGame ()
	{
		pauseMenu.SetActive (false);
		Time.timeScale = 1;
		InstCTRL.pause = false;
	}
}
