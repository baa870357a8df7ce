/*
 * Counts play time into static minutes that other scripts read to freeze the game, and steps
 * through stages kept in enaWoring: a texture and sound at one and two minutes, a looping alarm
 * from 2.8, then a final texture, sound and enaButtonUp at three.
 */
using System;
using UnityEngine;

[Serializable]
public class TimerMinets : MonoBehaviour
{
	[NonSerialized]
	public static float minutes;

	[NonSerialized]
	public static bool enaButtonUp;

	[NonSerialized]
	public static float playTime;

	public Texture2D mint0;

	public Texture2D mint1;

	public Texture2D mint2;

	public Texture2D mint3;

	public AudioClip soundPass;

	public AudioClip soundEnd;

	private int enaWoring;

	public TimerMinets()
	{
		enaWoring = 1;
	}

	public void Update()
	{
		// The guard reads minutes before this frame's increment, so the frame that crosses three
		// minutes still runs the last stage; later frames do nothing.
		if (!WallHitReloadLevel.enaReloadBox && !(minutes >= 3f) && !WinToNextLevel.enaWinTimeStop && !HitDamagThing.enaHitDamagThing)
		{
			playTime += Time.deltaTime;
			minutes = playTime / 60f;
			if (!(minutes > 0.9f))
			{
				renderer.material.mainTexture = mint0;
			}
			if (!(minutes < 1f) && enaWoring == 1)
			{
				enaWoring = 2;
				renderer.material.mainTexture = mint1;
				audio.clip = soundPass;
				audio.Play();
			}
			if (!(minutes < 2f) && enaWoring == 2)
			{
				enaWoring = 3;
				renderer.material.mainTexture = mint2;
				audio.clip = soundPass;
				audio.Play();
			}
			if (!(minutes < 2.8f) && enaWoring == 3)
			{
				enaWoring = 4;
				alrm();
			}
			if (!(minutes < 3f) && enaWoring == 4)
			{
				enaButtonUp = true;
				audio.loop = false;
				enaWoring = 5;
				renderer.material.mainTexture = mint3;
				audio.clip = soundPass;
				audio.Play();
			}
		}
	}

	public virtual void alrm()
	{
		audio.loop = true;
		audio.clip = soundEnd;
		audio.Play();
	}

	static TimerMinets()
	{
	}

	public  void Awake()
	{
		// Static fields outlive scene reloads, so both Awake and Start reset them.
		minutes = 0f;
		playTime = 0f;
		renderer.material.mainTexture = mint0;
	}

	public virtual void Start()
	{
		minutes = 0f;
		playTime = 0f;
	}

	public virtual void Main()
	{
	}
}
