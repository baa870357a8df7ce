/*
 * Decides at Awake whether one level button is unlocked, and shows its level number and
 * saved-score bar. It reads progress from PlayerPrefs keys built from the saved "Stage" and a
 * level number. When the level is open, it destroys the lock object, enables the collider and
 * shows the digit renderer with texMin. Awake then reduces level1 and level2 to single digits and
 * calls aniSprite to pick each digit's frame from a sprite sheet. The unlock checks must run
 * before level1 is reduced, because they build keys from its full value.
 */
using UnityEngine;

[System.Serializable]

public class LevelWindowLevels : MonoBehaviour
{
	public int level1;
	public int level2;
	public GameObject[] numn;
	public Transform scoreBareLevel;
	
	public GameObject @lock;
	public Texture2D texMin;
	
	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart;
	public int totalFrames;
	public int framesPerSecond;
	
	private int stageGet = 1;
	
	public void Awake()
	{
		// The first level of a stage 2 or later opens when either of two scores is above 1: level
		// 10 of the previous stage, or level 2 of the current stage. stageGet + 1 is the current
		// stage again.
		if(level1 == 1)
		{
			if(PlayerPrefs.GetInt("Stage") > 1)
			{
				stageGet = PlayerPrefs.GetInt("Stage");
				stageGet--;
				if(PlayerPrefs.GetInt("ScoreStage"+stageGet+"level"+10) > 1 || PlayerPrefs.GetInt("ScoreStage"+(stageGet + 1)+"level"+2) > 1)
				{
					Destroy(@lock);
					transform.collider.enabled = true;
					numn[0].renderer.material.mainTexture = texMin;
					numn[0].renderer.enabled = true;
				}
			}
			else
			{
				Destroy(@lock);
				transform.collider.enabled = true;
				numn[0].renderer.material.mainTexture = texMin;
				numn[0].renderer.enabled = true;
			}
		}
		// Every other level opens when the previous level of the same stage scored above 1.
		if(@lock && PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+(level1-1)) > 1)
		{
			Destroy(@lock);
			transform.collider.enabled = true;
			numn[0].renderer.material.mainTexture = texMin;
			numn[0].renderer.enabled = true;
			if(numn.Length > 1)
			{
				numn[1].renderer.material.mainTexture = texMin;
				numn[1].renderer.enabled = true;
			}
		}
		// With level1 = 10 and level2 = 10, level1 becomes 0 and level2 becomes 10 / 10 % 10 = 1.
		// numn[0] then shows 0 and numn[1] shows 1.
		level1 %= 10;
		level2 = level2/10%10;
		
		aniSprite(numn[0], level1,columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		
		
		// Two digit objects mean this is level 10, so the bar reads that level's score. Otherwise
		// it reads level1, which is unchanged for levels 1 to 9.
		if(numn.Length > 1)
		{
			float scoreSize =PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+(10)) * 0.0005555555555555555f;
			var  scorenumn =scoreBareLevel.localScale;
			scorenumn.x =scoreSize;
			scoreBareLevel.localScale =scorenumn;
			aniSprite(numn[1], level2,columnSize, rowSize,colFrameStart,rowFrameStart,totalFrames,framesPerSecond);
		}
		else
		{
			float scoreSize =PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+(level1)) * 0.0005555555555555555f;
			var  scorenumn =scoreBareLevel.localScale;
			scorenumn.x =scoreSize;
			scoreBareLevel.localScale =scorenumn;
		}
	}
	
	
	public void Update()
	{
	}
	
	public void aniSprite(GameObject gameObj, int index, int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames,int framesPerSecond)
	{
		
		// columnSize and totalFrames must be nonzero, because both are used as integer divisors.
		// With a 4x4 sheet, zero start frame, 16 total frames, framesPerSecond = 1 and index = 5:
		// size = (0.25, 0.25), u = 1, v = 1, and offset = (0.25, 0.5). Rows count down from the
		// top because UV v grows upward.
		index *= framesPerSecond;
		index = index % totalFrames;
		Vector2 size = new Vector2(1.0f / columnSize, 1.0f / rowSize);
		var uOffset = index % columnSize;
		var vOffset = index / columnSize;
		Vector2 offset = new Vector2((uOffset + colFrameStart) * size.x, 1.0f - size.y - (vOffset + rowFrameStart) * size.y);
		gameObj.renderer.material.mainTextureOffset = offset;
		gameObj.renderer.material.mainTextureScale = size;
		gameObj.renderer.material.SetTextureOffset("_MainTex", offset);
		gameObj.renderer.material.SetTextureScale("_MainTex", size);
	}
}
