using System.IO;
using UnityEngine;

/// <summary>
/// Keeps downloaded files under Application.persistentDataPath by file name. LoadData uses only
/// System.IO, so the data loader thread may call it.
/// </summary>
public class fcLocalFileManager : fcSingleton<fcLocalFileManager>
{
	string _path = string.Empty;

	void Awake()
	{
		_path = Application.persistentDataPath + "/";
	}

	public void DataSave(fcDownInfo info)
	{
		if (info == null || info._data_byte == null)
			return;
		File.WriteAllBytes(_path + info._file_name, info._data_byte);
	}

	public byte[] LoadData(string file_name)
	{
		string path = _path + file_name;
		if (File.Exists(path) == false)
			return null;
		return File.ReadAllBytes(path);
	}
}
