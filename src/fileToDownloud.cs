/// <summary>
/// One entry of Downlouder.mas: where to download from and the name to save under.
/// </summary>
[System.Serializable]
public class fileToDownloud
{
	public string url;
	public string filename;
}
