/// <summary>
/// One file for fcDownloadManager: it is fetched from _url + _file_name and handed to _callback
/// with its bytes and text.
/// </summary>
public class fcDownInfo
{
	public string _file_name = string.Empty;
	public string _url = string.Empty;
	public DownCallback _callback = null;
	public byte[] _data_byte = null;
	public string _data_text = string.Empty;
	public bool _checksum = false;
	public bool _error_log = true;

	public fcDownInfo(string file_name, string url, DownCallback callback)
	{
		_file_name = file_name;
		_url = url;
		_callback = callback;
	}
}
