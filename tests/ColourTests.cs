/*
 * Checks that the maze's prefab clones take their colours from the settings.json entry named by
 * each tool's key, and that an unknown key yields white with an alpha byte of 1.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class ColourTests
{
	static Color Colour (JObject settings, string key, byte alpha)
	{
		// Each value is six hex digits; the shifts and byte casts split it, so 0x336699 gives
		// 0x33, 0x66, 0x99.
		int rgb = System.Convert.ToInt32 ((string)settings [key], 16);
		return new Color32 ((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, alpha);
	}

	[Fact]
	public void ColoursComeFromSettingsAndAMissingKeyGivesWhite ()
	{
		JObject settings = JObject.Parse (File.ReadAllText (Path.Combine (Application.dataPath, "assets", "settings.json")));
		Play.Scene ("maze");
		Assert.Equal (Colour (settings, "wall", 1), Play.Find<Renderer> ("cube(Clone)").material.color);
		Assert.Equal (Colour (settings, "background", 255), GameObject.Find ("Camera").camera.backgroundColor);

		// The key is changed on the prefab before Start is clicked, so the clones made afterwards
		// carry it.
		Play.Find<RenderLevelScript> ("Level").cube_prefab.GetComponent<ColorTool> ().key = "missing";
		Play.Run ("send Start OnClick", "frames 1");
		Assert.Equal (new Color32 (255, 255, 255, 1), Play.Find<Renderer> ("cube(Clone)").material.color);
	}
}
