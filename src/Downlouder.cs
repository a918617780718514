/*
 * Start creates a data folder under the persistent data path and runs one download coroutine for
 * each of the first two mas entries; failures land in err, which OnGUI draws under the path every
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
[System.Serializable]
public class Downlouder : MonoBehaviour
{
	public string path=string.Empty;
	public object err;
	public fileToDownloud[] mas;
    public virtual IEnumerator SaveDownloaded(string url, string filename)
    {
        Debug.Log("Attempting to download this file: " + filename);
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // Both coroutines share err, so a later failure replaces an earlier one.
            err = www.error;
            yield break;
        }
        byte[] bytes = www.bytes;
        File.WriteAllBytes(Application.persistentDataPath + "/data/" + filename, bytes);
        Debug.Log("succses: " + filename);
        yield break;
    }
    public virtual void Start()
    {
		try
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/data/");
	        // Fewer than two mas entries throws here, and the catch stores that exception in err.
	        StartCoroutine(SaveDownloaded(mas[0].url, mas[0].filename));
			StartCoroutine(SaveDownloaded(mas[1].url, mas[1].filename));
		}
		catch(System.Exception e)
		{
			err =e;
		}
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 100, 200), Application.persistentDataPath+"\n"+err);
	}
    public virtual void Main()
    {
    }
}
