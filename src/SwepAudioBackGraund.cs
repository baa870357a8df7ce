/*
 * Works as a slider for background music volume. Dragging the object named Sweper moves it along x
 * between local 0 and 6, and that position divided by 6 is saved as a 0 to 1 volume. A sound icon
 * shows its on or off texture depending on whether the saved volume is zero.
 */
using UnityEngine;

[System.Serializable]
public class SwepAudioBackGraund : MonoBehaviour
{
		bool enaSwepMove;
		
		public Transform swepOBJ;
		public GameObject soundIconBOj;
		public Texture2D soundIconOn;
		public Texture2D soundIconOff;
		public Camera cam;
		public LayerMask lay;
		public RaycastHit hit;

		void Update(){
				moveSwep();
				if(enaSwepMove){
						Vector3 position = swepOBJ.position;
						// Only x follows the pointer, and the clamp works in local space, so the
						// track runs from 0 to 6.
						position.x = cam.ScreenToWorldPoint(Input.mousePosition).x ;  
						swepOBJ.position = position;
						Vector3 localPosition = swepOBJ.localPosition;
						localPosition.x = Mathf.Clamp(swepOBJ.localPosition.x, 0, 6);
						swepOBJ.localPosition = localPosition;
						// 0.16666667 is 1/6, e.g. x 3 saves a volume of 0.5.
						PlayerPrefs.SetFloat("backgraunmusic", swepOBJ.localPosition.x * 0.16666667f);
				}
				if(soundIconBOj)
				if(PlayerPrefs.GetFloat("backgraunmusic") != 0)
						soundIconBOj.renderer.material.mainTexture = soundIconOn;
				else
						soundIconBOj.renderer.material.mainTexture = soundIconOff;
		}
		public virtual void moveSwep(){
		
				if(Input.GetMouseButton(0)){
						Ray ray = cam.ScreenPointToRay(Input.mousePosition);
						if(Physics.Raycast(ray, out hit, 5000, lay))
								if(hit.collider.name =="Sweper"){
						swepOBJ = hit.transform;
						enaSwepMove = true;
				}
		}
				if(Input.GetMouseButtonUp(0))
						enaSwepMove = false;
		}
		void Awake(){
				// 444 marks a missing key, so a first run stores 0.3, placing the knob at x 1.8.
				float savedVolume =  PlayerPrefs.GetFloat("backgraunmusic", 444);
				if(savedVolume == 444)
						PlayerPrefs.SetFloat("backgraunmusic", 0.3f); 
				Vector3 localPosition = swepOBJ.localPosition;
				localPosition.x = PlayerPrefs.GetFloat("backgraunmusic") * 6;
				swepOBJ.localPosition = localPosition;
				if(soundIconBOj)
				if(PlayerPrefs.GetFloat("backgraunmusic") != 0)
						soundIconBOj.renderer.material.mainTexture = soundIconOn;
				else
						soundIconBOj.renderer.material.mainTexture = soundIconOff;
		}
}
