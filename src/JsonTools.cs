/*
 * Loads settings.json from inside the app's packaged assets through a jar:file path and reads
 * single string values from it; getStringColor supplies "ffffff" when the key gives null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class JsonTools
{
	public static string json;

	public static string getString (string key)
	{
	
		// Runs the iterator to its end, so json holds the file's text.
		for (IEnumerator load = getJson (); load.MoveNext ();) { }
		if (json != null) {
			var dict = (IDictionary)Json.Deserialize (json);
			return (string)dict [key];
		} else {
			return null;
		}
	}

	public static string getStringColor (string key)
	{
		string str = getString (key);
		if (str != null) {
			return str;
		} else {
			return "ffffff";
		}
	}

	public static IEnumerator getJson ()
	{
		WWW data;

		data = new WWW ("jar:file://" + Application.dataPath + "!/assets/settings.json");
	
		yield return data;
		// json is static and is rewritten on every getString call.
		json = data.text;
		
	}
}
