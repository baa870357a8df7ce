/*
 * When the player collides, it plays an optional sound, swaps this object's texture and lights an
 * optional lens. On the first such hit it also destroys desRisk or plays desRisk's animation.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonGameRisk : MonoBehaviour
{
	public GameObject desRisk;

	private bool enaopen = true;

	public Texture2D texOpen;

	public GameObject lens;

	public Texture2D texLens;

	public AudioClip sound;

	//animaion
	public bool fAnimaion;

	

	public virtual void OnCollisionEnter (Collision collision)
	{
		if (  collision.collider.tag == "Player")
		{
			if (sound)
			{
				audio.clip = sound;
				audio.Play();
			}
			if (texOpen)
			{
				renderer.material.mainTexture = texOpen;
			}
			if (lens)
			{
				lens.renderer.material.color = Color.white;
				lens.renderer.material.mainTexture = texLens;
			}
			// Sound and textures repeat on every player hit, but enaopen limits the destroy or
			// animation to one time.
			if (enaopen)
			{
				enaopen = false;
				if (!fAnimaion)
				{
					Destroy(desRisk);
				}
				else
				{
					//fator animaion
					desRisk.animation.Play();
				}
			}
		}
	}

}
