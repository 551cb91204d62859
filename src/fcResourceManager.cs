/*
 * Keeps upper-case, extension-bearing file names as keys in one object cache per fcE_Preload_Type,
 * and sits in front of a fcResourcesAssetBundles backend. Init must run first: it builds the
 * caches, fills the Global slot from Resources, creates the backend and picks the newest Android
 * expansion (obb) file. Load and the text and byte helpers check the caches before asking the
 * backend, then cache what comes back. Preload requests are queued in _dicPreloadList, and
 * StartPreload hands that queue to the backend with SetPreload as the callback that stores each
 * loaded object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public sealed class fcResourceManager : fcSingleton<fcResourceManager>
{
    /// <summary>
    /// Pending preload requests keyed by upper-case name. This class only adds to it;
    /// IsPreloadComplete reports true once it is empty.
    /// </summary>
    private Dictionary<string, fcE_Preload_Type> _dicPreloadList = new Dictionary<string, fcE_Preload_Type>();    
    private fcResource _Resources = null;
    public string _obb_name = string.Empty;
    public string _exp_path = string.Empty;
    /// <summary>
    /// Indexed by the integer value of fcE_Preload_Type and stays null until Init runs, so
    /// AddPreload before Init throws.
    /// </summary>
    private Dictionary<string, fcPreloadInfo>[] _dicPreloadRes;
    
    public float	m_fProgress;              
    public float	m_fProgressTotalCount;        // 로딩 카운트
    public float	m_fProgressCompleteCount;       // 로딩 완료 갯수
    public long         m_file_size;
    public bool         m_is_download;
    public bool         _is_obb;

    AndroidJavaClass _android_JNI;

	public void Init()
	{
        // Casting a type to int only picks the right slot if the enum values run 0..n-1 in step
        // with this count.
        int preload_size = Enum.GetValues(typeof(fcE_Preload_Type)).Length;
        _dicPreloadRes = new Dictionary<string, fcPreloadInfo>[preload_size];
        for (int i = 0; i < preload_size; i++)
        {
            _dicPreloadRes[i] = new Dictionary<string, fcPreloadInfo>();
        }
        // An empty path makes Resources.LoadAll return everything under Resources.
        _CollectResources(string.Empty, (int)fcE_Preload_Type.Global);

        GameObject res_obj = new GameObject("ResourceObject");        
        // The backend is a component, so it needs a GameObject to live on.
        _Resources = res_obj.AddComponent<fcResourcesAssetBundles>();
        _Resources.Init();

        // 최신 obb 파일의 버전 체크
        string folder = GetExpansionFilePath();
        // Off Android the folder is an empty string, which Directory.Exists reports as missing, so
        // no obb is chosen.
        if (Directory.Exists(folder))
        {
            var version_name_list = new List<KeyValuePair<int, string>>();
            var files = Directory.GetFiles(folder);
            foreach (string fname in files)
            {
                if (!fname.Contains(".obb"))
                    continue;

                string file_name = Path.GetFileName(fname);
                string[] split_name = file_name.Split('.');

                // The second dot-separated field is read as the version, e.g. "main.12.pkg.obb"
                // gives 12. Int32.Parse throws if that field is not numeric or is missing.
                int confirm_main_ver = Int32.Parse(split_name[1]);
                version_name_list.Add(new KeyValuePair<int, string>(confirm_main_ver, file_name));
            }

            if(version_name_list.Count > 0)
            {
                // Sorts in descending order, so with versions 12 and 15 the 15 file sits at index
                // 0 and is chosen.
                version_name_list.Sort(
                    (x, y) => {
                        return y.Key.CompareTo(x.Key);
                    }
                );

                _obb_name = version_name_list[0].Value;
                _is_obb = true;
            }
        }
    }

    bool _RunningOnAndroid()
    {
        
        if (null == _android_JNI)
        {
            _android_JNI = new AndroidJavaClass("android.os.Build");
        }

        // A resolved (non-zero) raw class is taken as proof that the code is running on Android.
        return _android_JNI.GetRawClass() != IntPtr.Zero;
    }

    /// <summary>
    /// Returns "&lt;external storage path&gt;/Android/obb/&lt;application identifier&gt;". It
    /// returns an empty string when not on Android or when external storage is not mounted.
    /// </summary>
    public string GetExpansionFilePath()
    {
        // only run if device is android
        if (!_RunningOnAndroid())
        {
            return string.Empty;
        }

        using (AndroidJavaClass envClass = new AndroidJavaClass("android.os.Environment"))
        {
            string state = envClass.CallStatic<string>("getExternalStorageState");
            if ("mounted" != state)
            {
                return string.Empty;
            }

            using (AndroidJavaObject extDir = envClass.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
            {
                string extPath = extDir.Call<string>("getPath");

                return string.Format("{0}/{1}/{2}", extPath, "Android/obb", Application.identifier);
            }
        }
    }

    #region preload method
    /// <summary>
    /// Caches an on-demand load in slot 0, tagged None. Null objects are skipped, and the first
    /// object stored under a name wins.
    /// </summary>
    public void AddPreloadObject(string file_name_upper, UnityEngine.Object obj)
    {
        if(null == obj)
        {
            return;
        }

        int index = 0;
        if (!_dicPreloadRes[index].ContainsKey(file_name_upper))
        {
            fcPreloadInfo preload_info = new fcPreloadInfo();
            preload_info.m_ePreloadType = fcE_Preload_Type.None;
            preload_info.m_obj = obj;
            preload_info.m_ResType = obj.GetType();
            preload_info.m_strFileName = file_name_upper;
            _dicPreloadRes[index].Add(file_name_upper, preload_info);
        }
    }

    public UnityEngine.Object Load(string fileName)
	{
        if (_Resources == null)
        {
            return null;
        }

        // The directory is stripped and the name upper-cased, so "UI/Title.prefab" and
        // "title.prefab" both become the key "TITLE.PREFAB".
        fileName = Path.GetFileName(fileName);
        string fileNameUpper = fileName.ToUpper();

#region Find Preload
        fcPreloadInfo preload_info = null;
        // Every slot is searched in index order, and the first match returns without touching the
        // backend.
        foreach(var item in _dicPreloadRes)
        {
            if (item.TryGetValue(fileNameUpper, out preload_info))
            {
                return preload_info.m_obj;
            }
        }
#endregion

        UnityEngine.Object obj = _Resources.Load(fileNameUpper);
        // Caching here means later Loads of the same name skip the backend. A null result is not
        // cached, so a missing file is requested again each time.
        AddPreloadObject(fileNameUpper, obj);

        return obj;
    }
    public GameObject LoadPrefab(string fileName)
	{
        if (fileName.Length <= 0)
        {
            return null;
        }

        // Any extension is replaced, e.g. "Hero.asset" becomes "Hero.prefab". A null fileName
        // throws at the Length check above.
        var fileName2 = Path.GetFileNameWithoutExtension(fileName);
        fileName2 += ".prefab";          // 정상

        return Load(fileName2) as GameObject;
    }

    public GameObject LoadPrefabAndInstantiate(string fileName)
    {
        GameObject prefab = LoadPrefab(fileName);
        if (null == prefab)
        {
            return null;
        }

        GameObject instance = (GameObject)GameObject.Instantiate(prefab);
        // Instantiate appends "(Clone)" to the name, so it is reset here to match the prefab.
        instance.name = prefab.name;

        return instance;
    }

    public GameObject LoadPrefabAndInstantiateSetPos(string fileName)
    {
        GameObject prefab = LoadPrefab(fileName);
        if (null == prefab)
        {
            return null;
        }

        // Keeps the prefab's own position but always resets rotation to identity.
        GameObject instance = (GameObject)GameObject.Instantiate(prefab, prefab.transform.position, Quaternion.identity);
        instance.name = prefab.name;
        return instance;
    }

    public byte[] LoadBytes(string fileName)
    {
        fileName = fileName.ToUpper();

        // 다운로드 파일 검사
        byte[] buffer = fcDownloadManager.Instance.GetDownloadBytes(fileName);
        if (buffer != null)
            return buffer;

        TextAsset textAsset = Load(fileName) as TextAsset;
        if (textAsset == null) return null;
        return textAsset.bytes;
    }

    public string LoadText(string fileName)
    {
        fileName = fileName.ToUpper();

        // 다운로드 파일 검사
        string text_data = fcDownloadManager.Instance.GetDownloadText(fileName);
        // An empty string means nothing was downloaded, and the code falls back to Load.
        if (text_data.Length > 0)
        {
            // BOM(Byte Order Mark) 문자가 존재하면 제거한다.
            if (text_data[0] == '\xFEFF')
                text_data = text_data.Substring(1, text_data.Length - 1);

            return text_data;
        }

        TextAsset textAsset = Load(fileName) as TextAsset;
        if (textAsset == null)
            return string.Empty;

        return textAsset.text;
    }

    public void Refresh()
    {
        if (_Resources == null)
        {
            return;
        }

        // Drops the cache slot for None before the backend refreshes, so later Loads fetch fresh
        // objects.
        ClearPreload(fcE_Preload_Type.None);
        _Resources.Refresh();        
    }

    public void LoadStartBundles()
    {
        if (_Resources == null)
        {
            return;
        }
        
        _Resources.LoadStartBundles();
    }

    public bool IsBundleLoadComplete()
    {
        if (_Resources == null)
        {
            return false;
        }

        return _Resources.IsBundleLoadComplete();
    }

    public void AddPreload(fcE_Preload_Type load_type, List<string> file_list)
    {
        foreach(string file_name in file_list)
        {
            AddPreload(load_type, file_name);
        }
    }

    /// <summary>
    /// 해당 옵션에 추가시켜준다.
    /// </summary>
    public void AddPreload(fcE_Preload_Type eLoadType, string strFileName)
    {
        // With the low-memory option set, nothing is ever queued for preload.
        if(fcSingleton<fcUserConfig>.Instance._game_low_memory == true)
        {
            return;
        }

        string fileNameUpper = strFileName.ToUpper();

        // A name already queued, or already cached in any slot, is not queued again.
        if (_dicPreloadList.ContainsKey(fileNameUpper))
        {
            return;
        }

        foreach(var item in _dicPreloadRes)
        {
            if (item.ContainsKey(fileNameUpper))
            {
                return;
            }
        }

       _dicPreloadList.Add(fileNameUpper, eLoadType);
    }

	public void StartPreload()
	{
        if (_Resources == null || _dicPreloadList.Count == 0)
        {
            return;
        }

        // An empty queue returns early, so SetPreload is only registered when there is work to do.
        _Resources.StartPreload(_dicPreloadList, SetPreload);
	}

    public bool IsPreloadComplete()
    {
        // Stays true if nothing was ever queued.
        return _dicPreloadList.Count == 0;
    }

    /// <summary>
    /// If a request for the same name and type is already queued and is_add is true, the callback
    /// is attached to it. Otherwise a new request is queued, even when a matching one exists. The
    /// result is always true.
    /// </summary>
    public bool AddAsyncLoadData(string strFileName, Type type, LoadAsyncCallback completeCall = null, object call_param = null, bool is_add = true)
	{
        if (_Resources == null)
        {
            return true;
        }

        string strUpperFileName = strFileName.ToUpper();

        fcAsyncLoadQueueInfo async_info = _Resources.GetAsyncInfo(strUpperFileName, type);
        if (async_info != null && is_add == true)
        {
            if (completeCall != null)
            {
                async_info._complete_call_list.Add(completeCall);
                // Callbacks and parameters are added in pairs, so the same index pairs each
                // callback with its parameter.
                async_info._param_list.Add(call_param);
            }
        }
        else
        {
            fcAsyncLoadQueueInfo info = new fcAsyncLoadQueueInfo();
            info._file_name = strUpperFileName;
            info._type = type;

            if (completeCall != null)
            {
                info._complete_call_list.Add(completeCall);
                info._param_list.Add(call_param);
            }

            _Resources.AddAsyncLoadData(info);
        }

        return true;
    }

    public void ClearPreload(fcE_Preload_Type eLoadType)
    {
        int index = (int)eLoadType;
        _dicPreloadRes[index].Clear();
    }

    /// <summary>
    /// Callback for StartPreload. The first object per name in a slot wins, and a null obj throws
    /// at GetType.
    /// </summary>
    public void SetPreload(string strUpperName, fcE_Preload_Type eLoadType, UnityEngine.Object obj)
    {
        int index = (int)eLoadType;

        if (_dicPreloadRes[index].ContainsKey(strUpperName))
        {
            return;
        }

        fcPreloadInfo preload_info = new fcPreloadInfo();
        preload_info.m_ePreloadType = eLoadType;
        preload_info.m_obj = obj;
        preload_info.m_ResType = obj.GetType();
        preload_info.m_strFileName = strUpperName;
        _dicPreloadRes[index].Add(strUpperName, preload_info);
    }

    /// <summary>
    /// Registers the four handled types under their name plus a made-up extension, e.g. a Texture2D
    /// named "Icon" becomes "ICON.PNG". Objects of any other type are skipped.
    /// </summary>
    void _CollectResources(string path, int preload_index)
    {
        var vecObjects = Resources.LoadAll(path);

        Type prefab_type = typeof(GameObject);
        Type text_type = typeof(TextAsset);
        Type tex_type = typeof(Texture2D);
        Type shader_type = typeof(Shader);

        foreach (var item in vecObjects)
        {
            string ext = string.Empty;
            var tt = item.GetType();

            if (tt == prefab_type) ext = ".prefab";
            else if (tt == text_type) ext = ".txt";
            else if (tt == tex_type) ext = ".png";
            else if (tt == shader_type) ext = ".shader";
            else continue;

            string fileNameUpper = item.name + ext;
            fileNameUpper = fileNameUpper.ToUpper();

            // Different objects with the same name and type map to one key, and only the first one
            // is kept.
            if (_dicPreloadRes[preload_index].ContainsKey(fileNameUpper))
            {
                continue;
            }

            fcPreloadInfo preload_info = new fcPreloadInfo();
            preload_info.m_ePreloadType = (fcE_Preload_Type)preload_index;
            preload_info.m_obj = item;
            preload_info.m_ResType = item.GetType();
            preload_info.m_strFileName = fileNameUpper;
            _dicPreloadRes[preload_index].Add(fileNameUpper, preload_info);
        }
    }

    /// <summary>
    /// 스트리밍된 에셋이든, 그렇지 않든 파일 존재 유무를 공통적으로 체크한다.
    /// </summary>
    public bool IsExistResource(string file_name)
    {
        if(_Resources == null)
        {
            return false;
        }

        // Upper-casing here matches the key form the rest of this class uses.
        return _Resources.IsExistResource(file_name.ToUpper());
    }

    public bool IsPreload(string file_name)
    {
        if (_Resources == null)
        {
            return false;
        }

        string file_name_upper = file_name.ToUpper();

        foreach (var item in _dicPreloadRes)
        {
            if (item.ContainsKey(file_name_upper) == true)
            {
                return true;
            }
        }

        return false;
    }

    public void ClearAsyncList()
    {
        if (_Resources == null)
        {
            return;
        }

        _Resources.ClearAsyncList();
    }

    /// <summary>
    /// Removes the name only from the first slot that holds it. Copies in later slots remain.
    /// </summary>
    public bool RemovePreload(string file_name)
    {
        if (_Resources == null)
        {
            return false;
        }

        string file_name_upper = file_name.ToUpper();

        foreach (var item in _dicPreloadRes)
        {
            if (item.ContainsKey(file_name_upper))
            {
                item.Remove(file_name_upper);
                return true;
            }
        }

        return false;
    }

    #endregion
}
