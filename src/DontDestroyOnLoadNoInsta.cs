/*
 * Ensures a looping background music object named SoundBackGraund exists, instantiating the prefab
 * when Find fails, and switches it to this scene's clip.
 */
using UnityEngine;
[System.Serializable]
public class DontDestroyOnLoadNoInsta : MonoBehaviour
{
		public GameObject SoundBackGraund;
		public AudioClip soundClip;
		void Awake(){
				GameObject g =  GameObject.Find("SoundBackGraund");
				if(!g){
						GameObject g2 = (GameObject) Instantiate(SoundBackGraund);
						g2.audio.clip = soundClip;
						g2.audio.Play();
						g2.audio.loop = true;
						g2.audio.volume = PlayerPrefs.GetFloat("backgraunmusic");
						
				
						// Renaming drops Unity's "(Clone)" suffix so later Find calls match it.
						g2.name = "SoundBackGraund";
				}
				if(g){
						g.audio.clip = soundClip;
						if(!g.audio.isPlaying)
								g.audio.Play();
						g.audio.loop = true;
				}
		}
}
