using UnityEngine;
using System.Collections;

[System.Serializable]
public class HitDamagThing : MonoBehaviour
{
	/// <summary>
	/// Static, so every hazard shares one flag and any hit sets it for all of them.
	/// </summary>
	[System.NonSerialized]
	public static bool  enaHitDamagThing  =  false;
	public AudioClip  sound; 
	public bool  enaLoop  =  true;
	private int stays;

	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			enaHitDamagThing = true;
		}
	}

	public IEnumerator OnTriggerStay (Collider other)
	{
		if (other.tag == "Player" && sound)
		{
			if(enaLoop)GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = sound;
			if(!GetComponent<AudioSource>().isPlaying)GetComponent<AudioSource>().Play();
			enaHitDamagThing = true;
			// Looping sounds stop one second after the last stay, one-shots a clip length after it;
			// each stay's wait supersedes the ones before it.
			int stay = ++stays;
			if (enaLoop)yield return new WaitForSeconds(1);else
			yield return new WaitForSeconds(sound.length);
			if (stay != stays) yield break;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Stop();
		}
	}

	public void  Awake ()
	{
		// Reset in both Awake and Start so a new scene starts with the shared flag cleared.
		enaHitDamagThing = false;
	}

	public void  Start ()
	{
		enaHitDamagThing = false;
	}

	public void  Main ()
	{
	}

}
