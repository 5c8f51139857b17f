/*
 * Copies the scene-assigned templates, colors and interface into statics on Awake, so other
 * scripts reach them through the class without holding a reference. It also resets the run
 * counters, picks a wall color and counts one more play in PlayerPrefs. The statics outlive the
 * level.
 */
using UnityEngine;

/// <summary>
/// Holds the game level's prefabs and the run's shared state for the other scripts.
/// </summary>
public class InstCTRL : MonoBehaviour
{
	public static InstCTRL inst;
	public static Color[] wallsColors;
	public static Color _color;
	public static GameObject _gift;
	public static GameObject _healthPoint;
	public static GameObject interf;
	public static int score;
	public static int curOpenedDoors;
	public static int curDoors;
	public static bool pause;
	public static bool restart;
	public static bool secondChance;
	public static bool isGifted;

	public GameObject[] coridors;
	public GameObject[] coridors_2;
	public GameObject[] coridors_3;
	public GameObject[] doors;
	public GameObject[] doors_2;
	public GameObject[] doors_3;
	public Color[] colors;
	public GameObject gift;
	public GameObject healthPoint;
	public GameObject gameInterface;

	void Awake ()
	{
		inst = this;
		wallsColors = colors;
		_gift = gift;
		_healthPoint = healthPoint;
		interf = gameInterface;
		// Random.Range with ints excludes the upper bound, so with the four colors from Levels the
		// index is 0 to 3; an empty array leaves the index out of range.
		_color = wallsColors [Random.Range (0, wallsColors.Length)];
		score = 0;
		curOpenedDoors = 0;
		curDoors = 0;
		// Unlike the other run flags, restart, secondChance and isGifted are not reset here, so
		// they keep their values from before the load.
		pause = false;
		// Tutorial reads this count of plays.
		PlayerPrefs.SetInt ("CurTimesPlay", PlayerPrefs.GetInt ("CurTimesPlay") + 1);
		PlayerPrefs.Save ();
	}
}
