using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Download queue over WWW, one file at a time in queue order. Finished files stay in memory, keyed
/// by upper-case file name (GetDownloadBytes/GetDownloadText). DownStop holds the queue, DownStart
/// resumes it. A _checksum file is compared by MD5 (hex) with fcVersionInfo.s_data_checksum: a
/// matching local copy is used without a download, a mismatching download is an error.
/// </summary>
public class fcDownloadManager : fcSingleton<fcDownloadManager>
{
	public enum E_DOWNSTATE
	{
		NONE,
		DOWNLOAD,
		STOP,
		COMPLETE,
	}

	/// <summary>Where the version file comes from: the GAME_WEB_URL setting, else the web server on this machine.</summary>
	public static string WEB_URL = Environment.GetEnvironmentVariable("GAME_WEB_URL") ?? "http://127.0.0.1:8080/";
	public static string SUB_WEB_URL = string.Empty;

	public string _error_key = string.Empty;

	List<fcDownInfo> _queue = new List<fcDownInfo>();
	Dictionary<string, fcDownInfo> _down_list = new Dictionary<string, fcDownInfo>();
	E_DOWNSTATE _state = E_DOWNSTATE.NONE;
	fcDownInfo _current = null;
	WWW _www = null;
	List<fcDownInfo> _progress_list = new List<fcDownInfo>();
	int _progress_done = 0;

	public E_DOWNSTATE p_eDownState
	{
		get { return _state; }
	}

	public int p_Count
	{
		get { return _queue.Count + (_current != null ? 1 : 0); }
	}

	public float p_fProgress
	{
		get
		{
			if (_progress_list.Count == 0)
				return 0.0f;
			float current = _www != null && _progress_list.Contains(_current) ? _www.progress : 0.0f;
			return (_progress_done + current) / _progress_list.Count;
		}
	}

	/// <summary>
	/// Queues a file. is_progress counts it in p_fProgress.
	/// </summary>
	public void AddDown(fcDownInfo info, bool is_progress = true)
	{
		if (p_Count == 0)
		{
			_progress_list.Clear();
			_progress_done = 0;
		}
		if (is_progress)
			_progress_list.Add(info);
		_queue.Add(info);
	}

	public void AddDownQueue(fcDownInfo info)
	{
		AddDown(info, false);
	}

	public void DownStart()
	{
		_state = p_Count > 0 ? E_DOWNSTATE.DOWNLOAD : E_DOWNSTATE.COMPLETE;
	}

	public void DownStop()
	{
		_state = E_DOWNSTATE.STOP;
	}

	public byte[] GetDownloadBytes(string file_name_upper)
	{
		fcDownInfo info;
		if (_down_list.TryGetValue(file_name_upper, out info))
			return info._data_byte;
		return null;
	}

	public string GetDownloadText(string file_name_upper)
	{
		fcDownInfo info;
		if (_down_list.TryGetValue(file_name_upper, out info))
			return info._data_text;
		return string.Empty;
	}

	void Update()
	{
		if (_www != null)
		{
			if (_www.isDone == false)
				return;

			fcDownInfo info = _current;
			bool error = string.IsNullOrEmpty(_www.error) == false;
			byte[] bytes = error ? null : _www.bytes;
			_www = null;
			if (error == false && info._checksum && fcVersionInfo.s_data_checksum.Length > 0 && _MD5(bytes) != fcVersionInfo.s_data_checksum)
				error = true;
			_Finish(info, bytes, error);
			return;
		}

		if (_state == E_DOWNSTATE.STOP || _current != null)
			return;

		if (_queue.Count == 0)
		{
			if (_state == E_DOWNSTATE.DOWNLOAD || _state == E_DOWNSTATE.NONE)
				_state = E_DOWNSTATE.COMPLETE;
			return;
		}

		_state = E_DOWNSTATE.DOWNLOAD;
		_current = _queue[0];
		_queue.RemoveAt(0);

		if (_current._checksum && fcVersionInfo.s_data_checksum.Length > 0)
		{
			byte[] local = fcSingleton<fcLocalFileManager>.Instance.LoadData(_current._file_name);
			if (local != null && _MD5(local) == fcVersionInfo.s_data_checksum)
			{
				_Finish(_current, local, false);
				return;
			}
		}
		_www = new WWW(_current._url + _current._file_name);
	}

	void _Finish(fcDownInfo info, byte[] bytes, bool error)
	{
		_current = null;
		if (_progress_list.Contains(info))
			_progress_done++;

		if (error)
		{
			if (info._error_log)
				Debug.LogError("Download failed : " + info._url + info._file_name);
		}
		else
		{
			info._data_byte = bytes;
			info._data_text = bytes.Length > 0 ? fcResourceUtil.GetEncodingType(bytes).GetString(bytes).TrimStart('\uFEFF') : string.Empty;
			_down_list[info._file_name.ToUpper()] = info;
		}

		if (info._callback != null)
			info._callback(info, error);
	}

	string _MD5(byte[] bytes)
	{
		return BitConverter.ToString(MD5.Create().ComputeHash(bytes)).Replace("-", string.Empty).ToLower();
	}
}
