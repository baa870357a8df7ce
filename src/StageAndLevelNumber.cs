/*
 * Shows the stage and level from the WinToNextLevel component on the WinTouch object as two
 * two-digit numbers, each digit a quad in numn drawn from the texMin sprite sheet. Each frame
 * Update splits both values into ones and tens digits. It shows a tens quad once its value passes
 * 9, and aniSprite points each quad's texture window at the frame for its digit.
 */
using UnityEngine;

[System.Serializable]
public class StageAndLevelNumber : MonoBehaviour
{
	private int stage1 = 0;
	private int stage2 = 0;
	private int level1 = 0;
	private int level2 = 0;
	public GameObject[] numn;
	public Texture2D texMin;
	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart = 0;
	public int totalFrames;
	public int framesPerSecond;
	private GameObject winGo;

	public virtual void  Awake()
	{
		// The component is read from this object on every Update, so an object named WinTouch with
		// WinToNextLevel must exist when Awake runs.
		winGo = GameObject.Find("WinTouch");
		// Only the tens quads are hidden; numn[0] and numn[2] show a digit from the start.
		numn[1].renderer.enabled = false;
		numn[3].renderer.enabled = false;
		numn[0].renderer.material.mainTexture = this.texMin;
		numn[1].renderer.material.mainTexture = this.texMin;
		numn[2].renderer.material.mainTexture = this.texMin;
		numn[3].renderer.material.mainTexture = this.texMin;
	}
	
	public virtual void  Update()
	{
		if (((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).stage > 9) {
			numn[1].renderer.enabled = true;
		}
		if (((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).level > 9) {
			numn[3].renderer.enabled = true;
		}
		// Stage 12 gives stage1=2 and stage2=1; values above 99 keep only their last two digits.
		stage1 = ((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).stage % 10;
		stage2 = ((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).stage / 10 % 10;
		level1 = ((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).level % 10;
		level2 = ((WinToNextLevel) winGo.GetComponent(typeof(WinToNextLevel))).level / 10 % 10;
		this.aniSprite(numn[0], stage1, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		this.aniSprite(numn[1], stage2, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		this.aniSprite(numn[2], level1, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
		this.aniSprite(numn[3], level2, columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);
	}
	
	public virtual void  aniSprite(GameObject gameObj, int index, int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond)
	{
		// With columnSize 10, rowSize 1, totalFrames 10 and framesPerSecond 1, digit 3 lands in
		// column 3, row 0, giving frame size (0.1, 1) and offset (0.3, 0); a framesPerSecond of 2
		// would show frame 6 instead. columnSize and totalFrames must be nonzero, since integer
		// division by zero throws.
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
}
