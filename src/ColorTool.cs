/*
 * Turns a six-digit hex color string from the settings JSON into Unity colors. As a component it
 * paints its renderer's material at start, and getColor serves other scripts such as CameraTool.
 */
using UnityEngine;
using System.Globalization;

public class ColorTool : MonoBehaviour
{
	public string key;

	private byte red;
	private byte green;
	private byte blue;

	private static int red_color = 0;
	private static int green_color = 1;
	private static int blue_color = 2;

	// Use this for initialization
	void Start ()
	{
		string st = JsonTools.getStringColor (key);

		if (st != null) {
			red = getIntColor (st, red_color);
			green = getIntColor (st, green_color);
			blue = getIntColor (st, blue_color);

			renderer.material.shader = Shader.Find ("Diffuse");
			renderer.material.SetColor ("_Color", new Color32 (red, green, blue, 1));
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Reads the two hex digits at offset color*2, so for "ff8000" blue_color 2 reads "00" and
	/// gives 0.
	/// </summary>
	private static byte getIntColor (string st, int color)
	{
		string hex = st.Substring (color * 2, 2);
		return (byte)int.Parse (hex, NumberStyles.HexNumber);
	}

	public static Color getColor (string key)
	{
		string st = JsonTools.getStringColor (key);
		if (st != null) {
			byte red = getIntColor (st, red_color);
			byte green = getIntColor (st, green_color);
			byte blue = getIntColor (st, blue_color);
			
			return new Color32 (red, green, blue, 255);
		} else {
			return new Color32 (0, 0, 0, 255);
		}
	}

}
