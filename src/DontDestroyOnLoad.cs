/*
 * Keeps this object across scene loads until scene index 1 loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroyOnLoad : MonoBehaviour
{
		void Awake(){
				DontDestroyOnLoad(gameObject);	   
		}
	
		void OnLevelWasLoaded(int level){
				if(level == 1)
						Destroy(gameObject);
		}
}
