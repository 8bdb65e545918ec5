/*
 * Draws a smoothed frame rate in bold near the top left, with its offset and font size scaled to
 * the screen height.
 */
using UnityEngine;
using Fox;

// A simple FPS counter. 
// Simply add this script to a scene. 

public class infodisplay : MonoBehaviour
{
	float deltaTime = 0.0f;
	public Color textcolor = Color.black;

	/// <summary>
	/// These are read once when the field is initialized, so later resolution changes don't move or
	/// resize the label.
	/// </summary>
	int w = Screen.width;
	int h = Screen.height;

	void Update () {
		// Exponential moving average with weight 0.1, for example an average of 0.02 and a frame
		// of 0.03 gives 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI ()
	{ 
		name = "info display";
		GUIStyle style = new GUIStyle();
		float pad = 2f;
		float y = 14;
		Rect rect = new Rect(w * pad/100, h * y/100, w, h);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 5 / 100;
		style.normal.textColor = textcolor;
		style.fontStyle = FontStyle.Bold;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		// Only argument 1, the rounded fps, appears in the text.
		string text = string.Format("{1:0.} fps\n", msec, Mathf.RoundToInt(fps));
		GUI.Label(rect, text, style);
	}
}
