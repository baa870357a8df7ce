using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaveMaker : MonoBehaviour
{
	private float timeRot = 5;

	public float speed = 50;

	private float timeN;

	public GameObject wave;

	private int vate = 1;

	public Texture2D[] tex;

	private bool enaRot = true;

	private bool enaInsta = true;

	public virtual void Update ()
	{
		if (enaRot) StartCoroutine(Rotatee());
	}

	public virtual IEnumerator Rotatee ()
	{
		// timeN counts only while enaRot is true; Update starts no coroutine while it is false.
		if (enaRot) timeN += Time.deltaTime;
		if (!(timeN >= timeRot))
		{
			if (vate == 1)
			{
				transform.Rotate(0, 0, speed * Time.deltaTime);
			}
			else
			{
				transform.Rotate(0, 0, -speed * Time.deltaTime);
			}
		}
		else
		{
			//warnning waring
			enaRot = false;
			transform.renderer.material.mainTexture = tex[1];
			yield return new WaitForSeconds(1);
			// Only the coroutine that stopped the rotation waits here, so one wave spawns and the
			// direction flips once per stop.
			if (enaInsta)
			{
				enaInsta = false;
				// The integer overload of Range gives 1 to 9 seconds.
				timeRot = UnityEngine.Random.Range(1, 10);
				if (vate == 0)
				{
					vate = 1;
				}
				else
				{
					vate = 0;
				}
				GameObject g = (GameObject)Instantiate(wave, transform.position, transform.rotation);
				// The wave takes this emitter's parent, so it does not spin with the emitter.
				g.transform.parent = transform.parent;
			}
			//delay
			yield return new WaitForSeconds(2);
			transform.renderer.material.mainTexture = tex[0];
			timeN = 0;
			enaRot = true;
			yield return new WaitForSeconds(timeRot - 1);
			transform.renderer.material.mainTexture = tex[0];
			enaInsta = true;
		}
	}

	public virtual void Start ()
	{
		timeRot = UnityEngine.Random.Range(1, 10);
	}

}
