using UnityEngine;

[System.Serializable]
public class WinToNextLevel : MonoBehaviour
{
	/// <summary>
	/// Static, like the loss flags, so every script reads one win; a scene load does not clear it, Awake does.
	/// </summary>
	[System.NonSerialized]
	public static bool enaWinTimeStop = false;
	[System.NonSerialized]
	public static int numUpcount = 0;
	[System.NonSerialized]
	public static int nexStage = 1;
	[System.NonSerialized]
	public static int nexLevel = 1;
	public int stage = 1;
	public int level = 1;
	private int score = 0;

	public void Awake ()
	{
		enaWinTimeStop = false;
		numUpcount = 0;
		// After level 10 comes level 1 of the next stage.
		nexStage = stage;
		nexLevel = level + 1;
		if (nexLevel > 10)
		{
			nexStage = stage + 1;
			nexLevel = 1;
		}
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player" && !enaWinTimeStop)
		{
			enaWinTimeStop = true;
			// Time left on the three-minute clock in tenths of a second: 1800 fills the score bar.
			score = (int)((180f - TimerMinets.playTime) * 10);
			if (score > PlayerPrefs.GetInt("ScoreStage"+stage+"level"+level)) PlayerPrefs.SetInt("ScoreStage"+stage+"level"+level, score);
		}
	}

	public void Update ()
	{
		// The win panel's count climbs to the score and stops there.
		if (enaWinTimeStop) numUpcount = Mathf.Clamp(numUpcount + 10, 0, score);
	}
}
