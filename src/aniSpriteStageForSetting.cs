/*
 * Shows the current stage as two digits and the stage's total score as five digits, each drawn as
 * one cell of a digit sprite sheet on its own quad. Every frame Update reads Stage from
 * PlayerPrefs and tatalScoreStage from StageWindowForSetting and splits both into decimal digits.
 * Each digit goes to aniSprite, which sets that quad's texture offset and scale to the matching
 * cell. Awake first gives all seven quads the sheet texMin.
 */
using UnityEngine;

[System.Serializable]
public class aniSpriteStageForSetting : MonoBehaviour {

		int stage1;
		int stage2;

		int score1;
		int score2;
		int score3;
		int score4;
		int score5;

		public GameObject[] numn;
		public GameObject[] numnScore;

		public Texture2D texMin;
		public int columnSize;
		public int rowSize;
		public int colFrameStart;
		public int rowFrameStart;
		public int totalFrames;
		public int framesPerSecond;
	
		// Update is called once per frame
		void Update () {
				// The stage's tens digit is shown only from stage 10 on, and nothing here hides it
				// again.
				if(PlayerPrefs.GetInt("Stage") > 9)
						numn[1].renderer.enabled = true;
				stage1 = PlayerPrefs.GetInt("Stage") % 10;
				stage2 = ( PlayerPrefs.GetInt("Stage") / 10 ) % 10;
				// Only the low five digits are shown, so a total of 123456 displays as 23456.
				score1 = StageWindowForSetting.tatalScoreStage % 10;
				score2 = ( StageWindowForSetting.tatalScoreStage / 10 ) % 10;
				score3 = ( StageWindowForSetting.tatalScoreStage / 100 ) % 10;
				score4 = ( StageWindowForSetting.tatalScoreStage / 1000 ) % 10;
				score5 = ( StageWindowForSetting.tatalScoreStage / 10000 ) % 10;
		
				aniSprite( numn[0], stage1, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numn[1], stage2, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numnScore[0], score1, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numnScore[1], score2, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numnScore[2], score3, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numnScore[3], score4, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
				aniSprite( numnScore[4], score5, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		}

		public virtual void aniSprite(GameObject gameObj, int index, int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond){
				// The frame is the digit times framesPerSecond, wrapped by totalFrames; with 1 and
				// 10, digit 7 is frame 7.
				index *= framesPerSecond;
				index %= totalFrames;
				Vector2 uvSize = new Vector2(1f / columnSize, 1f / rowSize);
				int columnIndex = index % columnSize;
				int rowIndex = index / columnSize;
				// Rows count down from the top of the texture, so V is flipped. With 10 columns
				// and 1 row, frame 7 gives offset (0.7, 0) and scale (0.1, 1).
				Vector2 uvOffset = new Vector2((columnIndex + colFrameStart) * uvSize.x, 1f - uvSize.y - (rowIndex + rowFrameStart) * uvSize.y);
				gameObj.renderer.material.mainTextureOffset = uvOffset;
				gameObj.renderer.material.mainTextureScale = uvSize;
				gameObj.renderer.material.SetTextureOffset("_MainTex", uvOffset);
				gameObj.renderer.material.SetTextureScale("_MainTex", uvSize);
		}

		public virtual void Awake(){
				numn[0].renderer.material.mainTexture = texMin;
				numn[1].renderer.material.mainTexture = texMin;
				numnScore[0].renderer.material.mainTexture = texMin;
				numnScore[1].renderer.material.mainTexture = texMin;
				numnScore[2].renderer.material.mainTexture = texMin;
				numnScore[3].renderer.material.mainTexture = texMin;
				numnScore[4].renderer.material.mainTexture = texMin;
	 	}
}
