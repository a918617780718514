/*
 * Fetches the image at url when the object starts and sets it as the main texture of its
 * renderer's material.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class TextureOwner : MonoBehaviour 
{
	public string url;
	public virtual IEnumerator Start()
	{
		WWW www=new WWW(url);
		yield return www;
		renderer.material.mainTexture=www.texture;
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
