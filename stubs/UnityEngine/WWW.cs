// Plain stand-in of the Unity engine's WWW (not the engine): fetches file:// URLs from disk,
// jar:file://PATH!/ENTRY as ENTRY of the game's package at PATH, and http(s) URLs with HttpClient.
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient ();
		readonly Task<byte[]> download;

		public WWW (string url)
		{
			if (url.StartsWith ("jar:file://")) {
				string[] parts = url.Substring ("jar:file://".Length).Split ("!/", 2);
				download = Task.Run (() => File.ReadAllBytes (Path.Combine (parts [0], parts [1])));
			} else if (url.StartsWith ("file://"))
				download = Task.Run (() => File.ReadAllBytes (new System.Uri (url).LocalPath));
			else
				download = http.GetByteArrayAsync (url);
		}

		internal void Wait ()
		{
			((System.IAsyncResult)download).AsyncWaitHandle.WaitOne ();
		}

		// Each of these waits for the download.
		public string error {
			get {
				Wait ();
				return download.IsFaulted ? download.Exception.InnerException.Message : null;
			}
		}

		public byte[] bytes { get { return error == null ? download.Result : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public Texture2D texture { get { return new Texture2D { bytes = bytes }; } }
	}
}
