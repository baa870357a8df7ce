/*
 * Debug panel that shows a TextMesh's characterSize, lineSpacing, tabSize and fontSize, with plus
 * and minus buttons that change them by 0.2, 0.5, 0.5 and 1 per click.
 */
using UnityEngine;

[System.Serializable]
public class ef : MonoBehaviour {
	public TextMesh text;
	void OnGUI ()
	{
		GUILayout.Label ("" + text.characterSize);
		if (GUILayout.Button("characterSize+"))
		{
			text.characterSize += 0.2f;
		}
		if (GUILayout.Button("characterSize-"))
		{
			text.characterSize -= 0.2f;
		}
		
		
		GUILayout.Label ("" + text.lineSpacing);
		if (GUILayout.Button("lineSpacing+"))
		{
			text.lineSpacing += 0.5f;
		}
		if (GUILayout.Button("lineSpacing-"))
		{
			text.lineSpacing -= 0.5f;
		}
		
		
		
		
		GUILayout.Label ("" + text.tabSize);
		if (GUILayout.Button("tabSize+"))
		{
			text.tabSize += 0.5f;
		}
		if (GUILayout.Button("tabSize-"))
		{
			text.tabSize -= 0.5f;
		}
		
		
		
		GUILayout.Label ("" + text.fontSize);
		if (GUILayout.Button("fontSize+"))
		{
			text.fontSize += 1;
		}
		if (GUILayout.Button("fontSize-"))
		{
			// No bounds are applied, so repeated minus clicks can make these values negative.
			text.fontSize -= 1;
		}	
	}
}
