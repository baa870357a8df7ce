/*
 * While the player or an ElictrstyBall stays in contact, shrinks desRisk's y scale toward 0.01.
 * When contact begins, it plays an optional sound and swaps textures.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenDoor : MonoBehaviour
{
	public Transform desRisk;

	public float speed = 10;

	public Texture2D texOpen;

	public GameObject lens;

	public Texture2D texLens;

	public AudioClip sound;

	private bool enaopen = true;

	public virtual void OnCollisionEnter (Collision collision)
	{
		if (  collision.collider.tag == "Player"  ||  collision.collider.tag == "ElictrstyBall")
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
		}
	}

	public virtual void OnCollisionStay (Collision collision)
	{
		if (  collision.collider.tag == "Player"  ||  collision.collider.tag == "ElictrstyBall")
		{
			Vector3 scale = desRisk.localScale;
			// Each step closes the fraction speed*deltaTime of the remaining gap. At speed 10 and
			// 0.02 s, 20% of the gap closes per step, so y nears 0.01 without reaching it.
			scale.y = Mathf.Lerp(desRisk.localScale.y, 0.01f, speed * Time.deltaTime);
			desRisk.localScale = scale;
		}
	}

}
