/*
 * Shows the shared count WinToNextLevel.numUpcount as up to four digits, each drawn by its own
 * quad in numn from a sprite sheet of digit frames. Awake gives every quad the texMin sheet and
 * hides all but the ones digit. Each frame Update splits the count into decimal digits and shows
 * each higher quad once the count reaches it. aniSprite then moves each quad's texture window onto
 * the frame for its digit.
 */
using UnityEngine;

[System.Serializable]
public class ScoreUnm : MonoBehaviour
{
	private int one = 0;
	private int two = 0;
	private int thre = 0;
	private int fore = 0;
	public GameObject[] numn;
	public Texture2D texMin;
	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart = 0;
	public int totalFrames;
	public int framesPerSecond;
	
	public virtual void  Update()
	{
		// Nothing is drawn while the count is 0, so it keeps the digits set in Awake.
		if (WinToNextLevel.numUpcount > 0) {
			// Higher digit quads are only switched on here, never off, so they stay visible once
			// reached.
			if (WinToNextLevel.numUpcount > 9) {
				numn[1].renderer.enabled = true;
			}
			if (WinToNextLevel.numUpcount > 99) {
				numn[2].renderer.enabled = true;
			}
			if (WinToNextLevel.numUpcount > 999) {
				numn[3].renderer.enabled = true;
			}
			// Ones to thousands: 1234 gives one=4, two=3, thre=2, fore=1, and a count of 12345
			// shows as 2345.
			one = WinToNextLevel.numUpcount % 10;
			two = WinToNextLevel.numUpcount / 10 % 10;
			thre = WinToNextLevel.numUpcount / 100 % 10;
			fore = WinToNextLevel.numUpcount / 1000 % 10;
			this.aniSprite(numn[0], one, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
			this.aniSprite(numn[1], two, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
			this.aniSprite(numn[2], thre, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
			this.aniSprite(numn[3], fore, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		}
	}
	
	public virtual void  aniSprite(GameObject gameObj, int index, int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond)
	{
		// The digit is scaled by framesPerSecond and wrapped by totalFrames, then split into a
		// column and a row counted from the top of the sheet; with columnSize 5, rowSize 2,
		// totalFrames 10 and framesPerSecond 1, digit 7 gives column 2, row 1, frame size (0.2,
		// 0.5) and offset (0.4, 0).
		index *= framesPerSecond;
		index %= totalFrames;
		var frameSize = new Vector2((1.0f / columnSize), (1.0f / rowSize));
		int tempCol = index % columnSize;
		int tempRow = index / columnSize;
		var frameOffset = new Vector2((tempCol + colFrameStart) * frameSize.x, (1.0f - frameSize.y - (tempRow + rowFrameStart) * frameSize.y));
		gameObj.renderer.material.mainTextureOffset = frameOffset;
		gameObj.renderer.material.mainTextureScale = frameSize;
		gameObj.renderer.material.SetTextureOffset("_MainTex", frameOffset);
		gameObj.renderer.material.SetTextureScale("_MainTex", frameSize);
	}
	
	public virtual void  Awake()
	{
		numn[1].renderer.enabled = false;
		numn[2].renderer.enabled = false;
		numn[3].renderer.enabled = false;
		numn[0].renderer.material.mainTexture = this.texMin;
		numn[1].renderer.material.mainTexture = this.texMin;
		numn[2].renderer.material.mainTexture = this.texMin;
		numn[3].renderer.material.mainTexture = this.texMin;
	}
}
