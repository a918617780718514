using System.IO;
using UnityEngine;
using Xunit;

public class DownloadTests
{
	static readonly string folder = Directory.CreateTempSubdirectory ("game-tests").FullName;

	static string Url (string name, string text)
	{
		File.WriteAllText (Path.Combine (folder, name), text);
		return "file://" + Path.Combine (folder, name);
	}

	static string Saved (string name)
	{
		return File.ReadAllText (Path.Combine (Application.persistentDataPath, "data", name));
	}

	[Fact]
	public void TwoFilesAreSaved ()
	{
		// The arguments are the picture URL, then URL/name pairs.
		string output = Play.Scene (new [] { "download", Url ("picture", "p"), Url ("a", "first"), "a.txt", Url ("b", "second"), "b.txt" }, "frames 1");
		Assert.Equal ("first", Saved ("a.txt"));
		Assert.Equal ("second", Saved ("b.txt"));
		Assert.Contains ("succses: b.txt", output);
	}

	[Fact]
	public void AShortMasShowsItsErrorOnScreen ()
	{
		string output = Play.Scene (new [] { "download", Url ("picture", "p"), Url ("c", "only"), "c.txt" }, "frames 1", "show");
		Assert.Equal ("only", Saved ("c.txt"));
		// The "show" command broadcasts OnGUI, whose output must put the data path immediately
		// before the exception's name.
		Assert.Contains (Application.persistentDataPath + "\nSystem.IndexOutOfRangeException", output);
	}

	[Fact]
	public void TextureIsPutOnTheRenderer ()
	{
		Play.Scene (new [] { "download", Url ("picture", "PNG bytes"), Url ("d", "x"), "d.txt" }, "frames 1");
		Texture2D texture = (Texture2D)Play.Find<Renderer> ("TextureOwner").material.mainTexture;
		// The texture holds the raw file bytes, undecoded.
		Assert.Equal ("PNG bytes", System.Text.Encoding.UTF8.GetString (texture.bytes));
	}
}
