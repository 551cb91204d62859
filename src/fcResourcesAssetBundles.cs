/*
 * Loads Unity asset bundles for an Android build and serves assets from them by upper-cased file
 * name. Startup runs as a chain of download callbacks: the bundle list is fetched from the CDN,
 * compared with the copy under the streaming path, joined with a per-bundle asset list, and then
 * each bundle is sorted into an already-cached list or a to-download list on the shared
 * fcBundleList. Update drains a queue of bundles one coroutine at a time. When that queue empties,
 * it either asks the player to download the remaining bundles or builds the name-to-asset
 * dictionaries that Load, async loads and preloads read. Async asset loads are also served one
 * request at a time from a queue that Update steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using UnityEngine.Networking;
public class fcResourcesAssetBundles : MonoBehaviour, fcResource
{
	public static bool CachingClear = false; 
    /// <summary>
    /// The single in-flight async asset request; while it is non-null, _NextAsyncLoad starts
    /// nothing new.
    /// </summary>
    private AssetBundleRequest _current_async_req;
    /// <summary>
    /// Queue entry owning _current_async_req, whose callbacks fire when the request is done.
    /// </summary>
    private fcAsyncLoadQueueInfo _current_async_info;
    /// <summary>
    /// Per-bundle asset file names parsed from the asset list file; cleared again once the lookup
    /// dictionaries are built.
    /// </summary>
    private List<fcBundleAssetList> _listAssets = new List<fcBundleAssetList>();
    /// <summary>
    /// Loaded bundles keyed by bundle name with the ".assetbundle" suffix; Add throws on a repeated
    /// name, so each name may be loaded once per round (cleared in _SetBundleList).
    /// </summary>
    private Dictionary<string, AssetBundle> _dicBundles = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Active lookup used by Load: upper-case asset file name to its bundle and name, rebuilt by
    /// Refresh from the two dictionaries below.
    /// </summary>
    private Dictionary<string, fcAssetInfo> _dicResDatas = new Dictionary<string, fcAssetInfo>();
    /// <summary>
    /// Entries whose language type is NONE; Refresh copies these first.
    /// </summary>
    private Dictionary<string, fcAssetInfo> _dicResDatasEng = new Dictionary<string, fcAssetInfo>();
    /// <summary>
    /// Language-specific entries; Refresh lays those of the current language over the NONE entries
    /// under a suffix-stripped key.
    /// </summary>
    private Dictionary<string, fcAssetInfo> _dicResDatasOther = new Dictionary<string, fcAssetInfo>();
    /// <summary>
    /// Bundles waiting to be loaded; Update dequeues one only when _is_load_cahing is false.
    /// </summary>
    private Queue<fcLoadQueueInfo> _queueLoadBundles = new Queue<fcLoadQueueInfo>();
    private Queue<fcAsyncLoadQueueInfo> _async_load_list = new Queue<fcAsyncLoadQueueInfo>();
    /// <summary>
    /// True while a bundle coroutine runs; cleared on both its success and its error exits so
    /// Update can dequeue the next bundle.
    /// </summary>
    private bool _is_load_cahing = false;
    /// <summary>
    /// Preload coroutine stepped manually by Update, not started with StartCoroutine.
    /// </summary>
    private IEnumerator _enumerator = null;
    /// <summary>
    /// Shared bundle description: parallel name/version/size/path/streaming arrays plus the cached
    /// and download lists filled by _SetBundleList.
    /// </summary>
    private fcBundleList _bundles = null;
    /// <summary>
    /// Bundle entries from the CDN copy of the list, keyed by name; a later duplicate name replaces
    /// the earlier one.
    /// </summary>
    private Dictionary<string, fcLoadQueueInfo> _web_downinfo_list = new Dictionary<string, fcLoadQueueInfo>();
    /// <summary>
    /// CDN list download kept so _SetWebStreamingInfo can fall back to it when the streaming copy
    /// fails.
    /// </summary>
    private fcDownInfo _web_downinfo = null;
    /// <summary>
    /// One bundle to load: _path is a URL prefix to which the bundle name is appended, and
    /// _is_www_use picks the WWW loader over UnityWebRequest.
    /// </summary>
    private class fcLoadQueueInfo
    {
        public string _bundle_name = string.Empty;
        public Hash128 _verion;
        public string _path = string.Empty;
        public long _size;
        public bool _is_down = false;
        public bool _is_www_use = false;
        public fcLoadQueueInfo(string name, Hash128 ver, string path, long size, bool is_www_use, bool is_down = false)
        {
            this._bundle_name = name;
            this._verion = ver;
            this._size = size;
            this._path = path;
            this._is_down = is_down;
            this._is_www_use = is_www_use;
        }
    }
    private void Start()
    {
        // The callback chain started by LoadStartBundles writes into _bundles, so it has to exist
        // before those callbacks arrive.
        this._bundles = ScriptableObject.CreateInstance<fcBundleList>();
		// Kept across scene loads, so the loaded bundles and queues outlive scene changes.
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }
    private string _GetPlatformPath()
    {
        string strDirName = string.Empty;
        string strFilendex = string.Empty;
        
        {
            strFilendex = "Android";
			// Result is the CDN root plus "Android/", the prefix for list files and bundles that
			// are not taken from the streaming path.
			strDirName = fcVersionInfo.s_CDN + strFilendex + "/";
        }
        return strDirName;
    }
    void Update()
    {
        // The preload enumerator advances one step per frame; it is dropped when MoveNext reports
        // it has finished.
        if (this._enumerator != null)
        {
            if (this._enumerator.MoveNext() == false)
            {
                this._enumerator = null;
            }
        }
        this._NextAsyncLoad();
        // A finished request's asset is registered with the resource manager before any callback
        // runs, so later lookups see it as preloaded.
        if (this._current_async_req != null && this._current_async_req.isDone == true)
        {
            string strFileName = this._current_async_info._file_name;
			UnityEngine.Object loadRes = this._current_async_req.asset;
            List<LoadAsyncCallback> completeList = this._current_async_info._complete_call_list;
            List<object> paramList = this._current_async_info._param_list;
            fcSingleton<fcResourceManager>.Instance.AddPreloadObject(strFileName, loadRes);
            // Both fields are cleared before the callbacks run, so the _NextAsyncLoad call below
            // can start the next queued entry within the same frame.
            this._current_async_info = null;
            this._current_async_req = null;
            if (completeList.Count > 0)
            {
                for (int index = 0; index < completeList.Count; ++index)
                {
                    // Callback and parameter lists are parallel: callback i receives parameter i,
                    // so _param_list needs at least as many items as _complete_call_list.
                    completeList[index](strFileName, loadRes, paramList[index]);
                }
            }
            this._NextAsyncLoad();
        }
        //사용 큐가 비어있으면 사용안함
        if (this._queueLoadBundles.Count <= 0)
        {
            return;
        }
        // Only one bundle coroutine runs at a time; the flag is reset inside the coroutine when it
        // ends.
        if (this._is_load_cahing == false)
        {
            this._is_load_cahing = true;
            fcLoadQueueInfo loadQueueInfo = this._queueLoadBundles.Dequeue();
            // Streaming bundles are queued with _is_www_use set (see _SetBundleLoadStart), so they
            // go through WWW; the rest use UnityWebRequest.
            if (loadQueueInfo._is_www_use)
            {
                this.StartCoroutine(this._WWWCachingResource(loadQueueInfo));
            }
            else
            {
                this.StartCoroutine(this._WebRequestCachingResource(loadQueueInfo));
            }

        }
    }
    void _NextAsyncLoad()
    {
        // Starts at most one request; does nothing while a request is still in flight.
        if (this._async_load_list.Count > 0 && this._current_async_req == null)
        {
            this._current_async_info = this._async_load_list.Dequeue();
            if (this._current_async_info != null)
            {
                // An asset the resource manager already holds is not loaded again: its callbacks
                // fire at once with the manager's copy and no request is kept.
                if (fcSingleton<fcResourceManager>.Instance.IsPreload(this._current_async_info._file_name) == false)
                {
                    this._current_async_req = this._LoadAsync(this._current_async_info._file_name);
                }
                else
                {
                    if (this._current_async_info._complete_call_list.Count > 0)
                    {
                        UnityEngine.Object loadRes = fcSingleton<fcResourceManager>.Instance.Load(this._current_async_info._file_name);
                        for (int indexCall = 0; indexCall < this._current_async_info._complete_call_list.Count; indexCall++)
                        {
                            this._current_async_info._complete_call_list[indexCall](this._current_async_info._file_name, loadRes, this._current_async_info._param_list[indexCall]);
                        }
                    }
                    this._current_async_info = null;
                }
            }
            // When no request was started because the name is unknown or the entry was null,
            // every callback gets a null asset. The slot is then freed for the
            // next entry.
            if (this._current_async_req == null)
            {
                if (this._current_async_info != null)
                {
                    for (int indexCall = 0; indexCall < this._current_async_info._complete_call_list.Count; indexCall++)
                    {
                        this._current_async_info._complete_call_list[indexCall](this._current_async_info._file_name, null, this._current_async_info._param_list[indexCall]);
                    }
                }
                this._current_async_info = null;
            }
        }
    }
    public void Init()
    {
        // Clears the active lookup, so IsBundleLoadComplete reports false until the next Refresh
        // fills it.
        this._dicResDatas.Clear();
        this._listAssets.Clear();
    }
    public UnityEngine.Object Load(string fileUpper)
    {
        // A name that is in flight or still queued for async loading yields null here rather than
        // starting a second, synchronous load of the same asset.
        if (this._async_load_list.Count > 0)
        {
            if (this._current_async_info != null && this._current_async_info._file_name == fileUpper)
            {
                return null;
            }
            foreach (fcAsyncLoadQueueInfo async_info in this._async_load_list)
            {
                if (async_info._file_name == fileUpper)
                {
                    return null;
                }
            }
        }
        fcAssetInfo info = null;
        // Keys are upper-case (see _UpdateAssetList), so a name in another case is not found and
        // yields null.
        if (this._dicResDatas.TryGetValue(fileUpper, out info) == false)
        {
            return null;
        }
        // 파일 네임에 알맞는 번들 찾아서 번들에 리소스를 Load한다.
        return info.m_asset.LoadAsset(info.m_strFileName);
    }
    AssetBundleRequest _LoadAsync(string fileUpper)
    {
        fcAssetInfo info = null;
        if (this._dicResDatas.TryGetValue(fileUpper, out info) == false)
        {
            return null;
        }
        // Same lookup as Load; a null result tells _NextAsyncLoad the name is unknown.
        return info.m_asset.LoadAssetAsync(info.m_strFileName);
    }
    public void Refresh()
    {
        // A fresh copy of the NONE-language entries, so the overlay below never changes
        // _dicResDatasEng.
        this._dicResDatas = new Dictionary<string, fcAssetInfo>(this._dicResDatasEng);
        // With no language selected, only NONE-language assets are reachable.
        if (fcGameServiceType.LANGUAGE_TYPE == fcE_LANGUAGE_TYPE.NONE)
        {
            return;
        }
        foreach (KeyValuePair<string, fcAssetInfo> iter in _dicResDatasOther)
        {
            if (fcGameServiceType.LANGUAGE_TYPE != iter.Value.m_eLanguageType)
            {
                continue;
            }

            string strKey = iter.Key;
            // Removes the language suffix from the key: for a language whose name upper-cases to
            // ABC, key ICON_ABC.PNG becomes ICON.PNG and replaces or adds the ICON.PNG entry.
            strKey = strKey.Replace("_" + iter.Value.m_eLanguageType.ToString().ToUpper(), string.Empty);
            if (this._dicResDatas.ContainsKey(strKey) == true)
            {
                this._dicResDatas[strKey] = iter.Value;
            }
            else
            {
                this._dicResDatas.Add(strKey, iter.Value);
            }
        }
    }
    public void LoadStartBundles()
    {
        string strListName = string.Empty;

        {
            strListName = "Android.txt";
        }
        if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_1"), false);
        }

        // First link of the startup chain: the list file is fetched from the CDN path and handed
        // to _SetWebStreamingDown.
        fcDownInfo bundleList = new fcDownInfo(strListName, this._GetPlatformPath(), new DownCallback(this._SetWebStreamingDown));
        fcDownloadManager.Instance.AddDown(bundleList, false);
    }
    public bool IsBundleLoadComplete()
    {
        // True once Refresh has put at least one asset into the active lookup, which only happens
        // after the whole bundle queue has been loaded.
        return this._dicResDatas.Count > 0;
    }
    /// <summary>
    /// Called with this._bundles, and reads this._bundles lists below, so the parameter and the
    /// field are the same object here.
    /// </summary>
    void _SetBundleList(fcBundleList bundles)
    {
        fcSingleton<fcResourceManager>.Instance.m_is_download = false;
        for (int indexName = 0; indexName < bundles.bundleNames.Length; indexName++)
        {
            string bundleName = bundles.bundleNames[indexName];
            // Bundle names are kept with the ".assetbundle" suffix, matching the keys the loading
            // coroutines use in _dicBundles.
            if (bundleName.Contains(".assetbundle") == false)
            {
                bundleName = bundleName + ".assetbundle";
            }
            fcBundleList.BundleInfo bundleInfo = new fcBundleList.BundleInfo();
            bundleInfo._name = bundleName;
            bundleInfo._version = bundles.version[indexName];
            bundleInfo._size = bundles.size[indexName];
            bundleInfo._path = bundles.path[indexName];
            bundleInfo._is_streaming = bundles.is_streaming[indexName];
            // The cache is checked by full URL plus version hash, so a bundle moved between the
            // CDN and the streaming path counts as uncached.
            string strDirName = bundleInfo._path + bundleInfo._name;
            //번들이 캐쉬되어있는 경우
            if (Caching.IsVersionCached(strDirName, bundles.version[indexName]) == true)
            {
                if (Caching.MarkAsUsed(strDirName, bundles.version[indexName]) == false)
                {
                }
                bundleInfo._is_down = false;
                bundles._caching_list.Add(bundleInfo);
            }
            else
            {
                // Uncached streaming bundles load from the local package and need no download
                // prompt; uncached CDN bundles go to the download list.
                if (bundleInfo._is_streaming == true)
                {
                    bundleInfo._is_down = false;
                    bundles._caching_list.Add(bundleInfo);
                }
                else
                {
                    bundleInfo._is_down = true;
                    bundles._down_list.Add(bundleInfo);
                }
                if (bundleInfo._name.Contains("platform") == true)
                {
                    fcSingleton<fcUserConfig>.Instance.SavePlatformBundlesUpdate(true);
                }
            }
        }
        if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_1"), false);
        }
        // Starts a new load round; _dicBundles must be empty here because the coroutines Add to it
        // without checking.
        this._dicBundles.Clear();
        this._queueLoadBundles.Clear();
        // Cached bundles load first; when that queue empties, the coroutine calls _SetPatchBundle
        // for the download list because m_is_download is still false.
        if (this._bundles._caching_list.Count > 0)
        {
            this._SetBundleLoadStart(this._bundles._caching_list);
            return;
        }
        else
        {
            this._SetPatchBundle();
        }
    }
    void _SetPatchBundle()
    {
        if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_3"), false);
        }
        //패치가 필요하다면 데이타 크기를 얻는다.
        long size = this._GetDownLoadSize();
        // The prompt appears only when there are bytes to download; OK loads the download list,
        // and Cancel records the event and quits.
        if (size > 0)
        {
            fcGameText.SetText("GT_Warning_Download");
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetTransFileSize(size));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    // Setting m_is_download before queueing makes the coroutines report bundle
                    // sizes, and when the queue empties it leads to building the asset lookup
                    // instead of prompting again.
                    fcSingleton<fcResourceManager>.Instance.m_is_download = true;
                    this._SetBundleLoadStart(this._bundles._down_list);
                }
                else if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL)
                {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Warning_Download");
                    fcSingleton<fcGameManager>.Instance.Quit();
                }
            });
        }
        else
        {
            if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_1"), false);
            }
            //다운로드할 데이타가 없다면 캐싱만 시킨다.
            fcSingleton<fcResourceManager>.Instance.m_is_download = true;
            // With nothing to download, the download list is still queued so the same completion
            // path runs.
            this._SetBundleLoadStart(this._bundles._down_list);
        }
    }
    //다운로드 되어야 하는 사이즈를 구한다.
    long _GetDownLoadSize()
    {
        // Sum of _size over non-streaming entries of the download list; for example, entries of
        // 300 and 700 give 1000, which the prompt shows via GetTransFileSize.
        long size = 0;
        foreach (fcBundleList.BundleInfo bundle in this._bundles._down_list)
        {
            if (bundle._is_streaming == true)
            {
                continue;
            }
            size += bundle._size;
        }
        return size;
    }
    //리소스 로딩을 시작한다.
    void _SetBundleLoadStart(List<fcBundleList.BundleInfo> list)
    {
        // Every entry becomes a queue item; _is_streaming is carried into _is_www_use, which
        // selects the loader in Update.
        for (int indexBundle = 0; indexBundle < list.Count; indexBundle++)
        {
            fcBundleList.BundleInfo bundleInfo = list[indexBundle];
            if (bundleInfo._is_streaming)
            {
				_queueLoadBundles.Enqueue(new fcLoadQueueInfo(bundleInfo._name, bundleInfo._version, bundleInfo._path, bundleInfo._size, true, bundleInfo._is_down));
            }
            else
            {
                _queueLoadBundles.Enqueue(new fcLoadQueueInfo(bundleInfo._name, bundleInfo._version, bundleInfo._path, bundleInfo._size, false, bundleInfo._is_down));
            }
        }
        // Progress total is the queue length at this moment; each successful bundle load
        // increments the complete count.
        fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount = this._queueLoadBundles.Count;
        fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount = 0;
    }
    void _DownBundleList()
    {
        // Fetches the asset list file from the CDN; the callback reads its text through the
        // resource manager's LoadText rather than from downInfo.
        fcDownInfo bundleAssetList = new fcDownInfo(fcDataName.ASSETBUNDLE_LIST_NAME + fcDataName.COMPRESS_EXT, this._GetPlatformPath(), delegate (fcDownInfo downInfo, bool bError)
	    {
	        // Any download error shows an OK box, and confirming it quits the game; the chain
	        // stops here.
	        if (bError == true)
	        {
	            fcE_MESSAGE_BOX_TYPE messageType = fcE_MESSAGE_BOX_TYPE.OK;
	            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Web_Down_Error_AssetList", messageType, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
	            {
	                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
	                {
	                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Web_Down_Error_AssetList1");
	                    fcSingleton<fcGameManager>.Instance.Quit();
	                }
	            });
	            return;
	        }
	        string strOneLine = string.Empty;
	        string strText = fcSingleton<fcResourceManager>.Instance.LoadText(fcDataName.ASSETBUNDLE_LIST_NAME + fcDataName.COMPRESS_EXT);
	        StringReader reader = new StringReader(strText);
	        // Format per bundle: a bundle name line, a line with the asset count, then that many
	        // asset path lines; empty lines between groups are skipped.
	        while ((strOneLine = reader.ReadLine()) != null)
	        {
	            if (strOneLine.Length <= 0)
	            {
	                continue;
	            }
	            fcBundleAssetList assetList = ScriptableObject.CreateInstance<fcBundleAssetList>();
	            assetList.bundleName = strOneLine;
	            List<string> listAssets = new List<string>();

	            // int.Parse throws if the count line is missing or not an integer.
	            int count = int.Parse(reader.ReadLine());
	            for (int i = 0; i < count; ++i)
	            {
	                string asset = reader.ReadLine();// assetname
	                // Only lines containing "Assets/" are kept, reduced to the bare file name; for
	                // example "Assets/UI/Icon.png" becomes "Icon.png".
	                if (asset.Contains("Assets/") == true)
	                { // 파일의 형식이 asset/~※.※
	                    asset = Path.GetFileName(asset); // asset/~※.※ 형식에서 파일이름만 뽑아내게 수정
	                    // Names containing the upper-case text "FBX" are left out of the lookup.
	                    if (asset.Contains("FBX") == false)
	                    {
	                        listAssets.Add(asset);
	                    }
	                }

	            }
	            // A bundle with no kept assets gets no entry, so _UpdateAssetList never indexes
	            // it.
	            if (listAssets.Count <= 0)
	            {
	                continue;
	            }

	            assetList.AssetNames = listAssets.ToArray();
	            this._listAssets.Add(assetList);
	        }
	        // Continues the chain with the bundle arrays already set by _SetAssetList or
	        // _SetWebStreamingInfo.
	        this._SetBundleList(this._bundles);
	    });
        fcDownloadManager.Instance.AddDown(bundleAssetList, false);
    }
    /// <summary>
    /// Used when the streaming copy of the list could not be read: every bundle is taken from the
    /// CDN path and marked non-streaming.
    /// </summary>
    void _SetAssetList(fcDownInfo downInfo, bool bError)
    {
        if (bError == true)
        {
            fcE_MESSAGE_BOX_TYPE messageType = fcE_MESSAGE_BOX_TYPE.OK;
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Web_Down_Error_AssetList", messageType, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Web_Down_Error_AssetList2");
                    fcSingleton<fcGameManager>.Instance.Quit();
                }
            });
            return;
        }
        this._listAssets.Clear();
        List<string> listBundleName = new List<string>();
        List<Hash128> lisVersion = new List<Hash128>();
        List<long> listSize = new List<long>();
        List<string> listPath = new List<string>();
        List<bool> listStreaming = new List<bool>();
        StringReader reader = new StringReader(downInfo._data_text);
        // List format: a bundle count line, then three lines per bundle: name, Hash128 text and
        // size in bytes.
        int bundleCount = int.Parse(reader.ReadLine());
        for (int indexBundle = 0; indexBundle < bundleCount; indexBundle++)
        {
            string bundleName = reader.ReadLine();
            listBundleName.Add(bundleName);
            Hash128 ver = Hash128.Parse(reader.ReadLine());
            lisVersion.Add(ver);
            string size = reader.ReadLine();
            listSize.Add(Convert.ToInt64(size));
            listPath.Add(this._GetPlatformPath());
            listStreaming.Add(false);
        }
        // The five arrays are parallel by index; _SetBundleList reads them together.
        this._bundles.bundleNames = listBundleName.ToArray();
        this._bundles.version = lisVersion.ToArray();
        this._bundles.size = listSize.ToArray();
        this._bundles.path = listPath.ToArray();
        this._bundles.is_streaming = listStreaming.ToArray();
        this._DownBundleList();
    }
    /// <summary>
    /// Callback for the CDN list; on success it requests the same file name from the streaming path
    /// to compare versions.
    /// </summary>
    void _SetWebStreamingDown(fcDownInfo downInfo, bool bError)
    {
        if (bError == true)
        {
            if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_2"), true);
            }
            fcE_MESSAGE_BOX_TYPE messageType = fcE_MESSAGE_BOX_TYPE.OK;
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Web_Down_Error_AssetList", messageType, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Web_Down_Error_AssetList3");
                    fcSingleton<fcGameManager>.Instance.Quit();
                }
            });
            return;
        }
        // Kept for the fallback in _SetWebStreamingInfo.
        this._web_downinfo = downInfo;
        this._web_downinfo_list.Clear();
        StringReader reader = new StringReader(downInfo._data_text);
        int bundleCount = int.Parse(reader.ReadLine());
        for (int indexBundle = 0; indexBundle < bundleCount; indexBundle++)
        {
            string bundleName = reader.ReadLine();
            // Same three-line layout as in _SetAssetList; the path is left empty because the final
            // path is decided later.
            fcLoadQueueInfo queue = new fcLoadQueueInfo(bundleName, Hash128.Parse(reader.ReadLine()), string.Empty, Convert.ToInt64(reader.ReadLine()), false);
            if (this._web_downinfo_list.ContainsKey(bundleName) == true)
            {
                this._web_downinfo_list.Remove(bundleName);
            }
            this._web_downinfo_list.Add(bundleName, queue);
        }
        fcDownInfo info = new fcDownInfo(downInfo._file_name, this._GetStreamingPath(), this._SetWebStreamingInfo);
        // Turned off for this request only; a failure is handled by the fallback in
        // _SetWebStreamingInfo.
        info._error_log = false;
        fcDownloadManager.Instance.AddDownQueue(info);
    }
    void _SetWebStreamingInfo(fcDownInfo downInfo, bool bError)
    {
        // If the streaming copy fails, the CDN list is reused as if it had been downloaded without
        // error.
        if (bError == true)
        {
            this._SetAssetList(this._web_downinfo, false);
            return;
        }
        this._listAssets.Clear();
        List<string> listBundleName = new List<string>();
        List<Hash128> listVersion = new List<Hash128>();
        List<long> listSize = new List<long>();
        List<string> listPath = new List<string>();
        List<bool> listStreaming = new List<bool>();
        StringReader reader = new StringReader(downInfo._data_text);
        int bundleCount = int.Parse(reader.ReadLine());
        // Same prefix that _GetPlatformPath returns, minus the trailing slash, which is added per
        // bundle below.
        string strPlatformPath = fcVersionInfo.s_CDN + "Android";
        Dictionary<string, fcLoadQueueInfo> infoList = new Dictionary<string, fcLoadQueueInfo>();
        for (int indexBundle = 0; indexBundle < bundleCount; indexBundle++)
        {
            string bundleName = reader.ReadLine();
            fcLoadQueueInfo queue = new fcLoadQueueInfo(bundleName, Hash128.Parse(reader.ReadLine()), string.Empty, Convert.ToInt64(reader.ReadLine()), fcSingleton<fcResourceManager>.Instance._is_obb);
            if (infoList.ContainsKey(bundleName) == true)
            {
                infoList.Remove(bundleName);
            }
            infoList.Add(bundleName, queue);
        }
        // Only bundles named in the CDN list are kept; a bundle listed only in the streaming copy
        // is ignored.
        foreach (string iter in this._web_downinfo_list.Keys)
        {
            fcLoadQueueInfo queue = this._web_downinfo_list[iter];
            string strWebPath = strPlatformPath + "/";
            bool bStreaming = false;
            if (infoList.ContainsKey(iter) == true)
            {
                // Matching version text means the packaged copy is current, so it is read from the
                // streaming path; otherwise the CDN copy is used.
                if (infoList[iter]._verion.ToString() == queue._verion.ToString())
                {
                    strWebPath = this._GetStreamingPath();
                    bStreaming = true;
                }
            }
            listBundleName.Add(iter);
            listVersion.Add(queue._verion);
            listSize.Add(queue._size);
            listPath.Add(strWebPath);
            listStreaming.Add(bStreaming);
        }
        this._bundles.bundleNames = listBundleName.ToArray();
        this._bundles.version = listVersion.ToArray();
        this._bundles.size = listSize.ToArray();
        this._bundles.path = listPath.ToArray();
        this._bundles.is_streaming = listStreaming.ToArray();
        this._DownBundleList();
    }
    void _UpdateAssetList()
    {
        Dictionary<string, fcAssetInfo> assetInfos = new Dictionary<string, fcAssetInfo>();
        //에셋 파일을 루프를 돌면서 파일의 갯수를 늘린다.
        for (int index = 0; index < this._listAssets.Count; index++)
        {
            fcBundleAssetList listAssets = this._listAssets[index];
            if (listAssets == null)
            {
                continue;
            }
            AssetBundle bundle = null;
            // Assets of a bundle that did not load are skipped, leaving them out of the lookup.
            if (this._dicBundles.TryGetValue(listAssets.bundleName, out bundle) == false)
            {
                continue;
            }
            
            for (int indexAsset = 0; indexAsset < listAssets.AssetNames.Length; indexAsset++)
            {
                fcE_LANGUAGE_TYPE eType = fcResourceUtil.GetLanguageType(listAssets.AssetNames[indexAsset]);
                // Keys are upper-cased, so Load, IsExistResource and Refresh all expect upper-case
                // names, while the language type is taken from the original name.
                string strName = listAssets.AssetNames[indexAsset].ToUpper(); // USE Caution!!!
                if (assetInfos.ContainsKey(strName) == false)
                {
                    assetInfos.Add(strName, new fcAssetInfo(strName, listAssets.bundleName, bundle, eType));
                }
                else {
                    if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
                    {
                        fcGameText.SetText("GT_DownLoad_Message_2");
                        fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcGameText.p_temp_text, true);
                    }
                    continue;
                }
            }
        }
        //수집된 에셋 파일을 대입한다.
        this._AddAssetInfos(assetInfos);
        //컬렉션 정보를 갱신한다.
        this.Refresh();
    }
    void _AddAssetInfos(Dictionary<string, fcAssetInfo> assetInfos)
    {
        this._dicResDatasEng.Clear();
        this._dicResDatasOther.Clear();
        foreach (KeyValuePair<string, fcAssetInfo> iter in assetInfos)
        {
            // A non-NONE language type sends an entry to the overlay set; all others go to the
            // base set.
            if (iter.Value.m_eLanguageType != fcE_LANGUAGE_TYPE.NONE)
            {
                if (this._dicResDatasOther.ContainsKey(iter.Key) == true)
                {
                    continue;
                }
                this._dicResDatasOther.Add(iter.Key, iter.Value);
            }
            else {
                if (this._dicResDatasEng.ContainsKey(iter.Key) == true)
                {
                    continue;
                }
                this._dicResDatasEng.Add(iter.Key, iter.Value);
            }
        }
    }
    IEnumerator _WebRequestCachingResource(fcLoadQueueInfo bundle)
    {
        if (bundle._bundle_name.Contains(".assetbundle") == false)
        {
            bundle._bundle_name = bundle._bundle_name + ".assetbundle";
        }
        // Size is reported only during the download phase; cached bundles report zero.
        fcSingleton<fcResourceManager>.Instance.m_file_size = fcSingleton<fcResourceManager>.Instance.m_is_download == false ? 0 : bundle._size;
        if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
        {
            if (bundle._is_down == false)
            {
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_1"), true);
            }
            else
            {
                // A path outside the CDN means the bundle is read from the streaming path, so its
                // reported size is reset to zero.
                bool bCheck = bundle._path.Contains(fcVersionInfo.s_CDN);
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText(bCheck == true ? "GT_DownLoad_Message_3" : "GT_DownLoad_Message_4"), true);
                if (bCheck == false)
                {
                    fcSingleton<fcResourceManager>.Instance.m_file_size = 0;
                }
            }
        }
        // The asset bundle cache must be ready before a cached download can be requested.
        while (!Caching.ready)
            yield return null;
        var strUrl = bundle._path + bundle._bundle_name;
        UnityWebRequest request = null;
        // Passing the version hash lets Unity load from or store into the cache under that hash; a
        // CRC of 0 skips the CRC check.
        using (request = UnityWebRequest.GetAssetBundle(strUrl, bundle._verion, 0))
        {
            request.Send();
            while (!request.isDone)
            {
                yield return null;
                fcSingleton<fcResourceManager>.Instance.m_fProgress = request.downloadProgress;
                // While the device reports network reachability, an error restarts the request for
                // the same URL, so the loop keeps retrying until a request finishes.
                if (request.error != null
                    && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    request = UnityWebRequest.GetAssetBundle(request.url, bundle._verion, 0);
                    request.Send();
                }
            }

            bool bError = false;
            // On a final error the bundle is neither added nor counted, and the flag is cleared so
            // Update can take the next queued bundle.
            if (request.error != null)
            {
                this._is_load_cahing = false;
                bError = true;
                yield break;
            }

            AssetBundle asset = DownloadHandlerAssetBundle.GetContent(request);

            this._dicBundles.Add(bundle._bundle_name, asset);
            fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount++;
            // The last bundle of a round decides the next step: prompt for downloads after the
            // cached round, or build the asset lookup.
            if (this._queueLoadBundles.Count <= 0)
            {
                if (this._bundles._down_list.Count > 0 && fcSingleton<fcResourceManager>.Instance.m_is_download == false)
                {
                    this._SetPatchBundle();
                }
                else
                {
                    this._UpdateAssetList();
                    // The asset list is no longer needed once the lookup dictionaries are built.
                    this._listAssets.Clear();
                }
            }
            this._is_load_cahing = false;
        }
    }
    IEnumerator _WWWCachingResource(fcLoadQueueInfo bundle)
    {
        if (bundle._bundle_name.Contains(".assetbundle") == false)
        {
            bundle._bundle_name = bundle._bundle_name + ".assetbundle";
        }
        fcSingleton<fcResourceManager>.Instance.m_file_size = fcSingleton<fcResourceManager>.Instance.m_is_download == false ? 0 : bundle._size;
        if (fcSingleton<fcUIManager>.Instance.p_s_loading_ui != null)
        {
            if (bundle._is_down == false)
            {
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_1"), true);
            }
            else
            {
                bool bCheck = bundle._path.Contains(fcVersionInfo.s_CDN);
                fcSingleton<fcUIManager>.Instance.p_s_loading_ui.PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText(bCheck == true ? "GT_DownLoad_Message_3" : "GT_DownLoad_Message_4"), true);
                if (bCheck == false)
                {
                    fcSingleton<fcResourceManager>.Instance.m_file_size = 0;
                }
            }
        }
        while (!Caching.ready)
            yield return null;
        var strUrl = bundle._path + bundle._bundle_name;

        // Same flow as _WebRequestCachingResource, but using the WWW cache API; used for bundles
        // queued from the streaming path.
        WWW wwwCaching = WWW.LoadFromCacheOrDownload(strUrl, bundle._verion);
        {
            while (!wwwCaching.isDone)
            {
                fcSingleton<fcResourceManager>.Instance.m_fProgress = wwwCaching.progress;
                // A reachable network turns an error into a fresh request for the same URL before
                // the next frame.
                if (wwwCaching.error != null
                    && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    wwwCaching = WWW.LoadFromCacheOrDownload(wwwCaching.url, bundle._verion);
                }
                yield return null;
            }

            bool bError = false;
            if (wwwCaching.error != null)
            {
                this._is_load_cahing = false;
                bError = true;
                yield break;
            }

            this._dicBundles.Add(bundle._bundle_name, wwwCaching.assetBundle);
            fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount++;
            // Same completion logic as the UnityWebRequest path.
            if (this._queueLoadBundles.Count <= 0)
            {
                if (this._bundles._down_list.Count > 0 && fcSingleton<fcResourceManager>.Instance.m_is_download == false)
                {
                    this._SetPatchBundle();
                }
                else
                {
                    this._UpdateAssetList();
                    this._listAssets.Clear();
                }
            }
            this._is_load_cahing = false;
        }
    }
    public void StartPreload(Dictionary<string, fcE_Preload_Type> preloadList, PreloadCallback preloadCall)
    {
        // Replaces any preload still running; Update steps it from the next frame.
        this._enumerator = this._PreloadResource(preloadList, preloadCall);
    }
    IEnumerator _PreloadResource(Dictionary<string, fcE_Preload_Type> preloadList, PreloadCallback preloadCall)
    {
        fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount = 0;
        fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount = preloadList.Count;
        float lLast = Time.realtimeSinceStartup;
        // Items load synchronously through Load, so names still pending as async loads, or unknown
        // names, produce null and get no callback.
        foreach (KeyValuePair<string, fcE_Preload_Type> preload in preloadList)
        {
            UnityEngine.Object _obj = this.Load(preload.Key);
            fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount++;
            if (_obj != null)
            {
                preloadCall(preload.Key, preload.Value, _obj);
            }

            float lNow = Time.realtimeSinceStartup;
            // Yields at most once per second of real time, so several items may load in a single
            // frame.
            if (lNow - lLast > 1.0f)
            {
                lLast = lNow;
                yield return 0;
            }
        }
        fcSingleton<fcResourceManager>.Instance.m_fProgress = 1.0f;
        fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount = fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount;
        // Empties the caller's dictionary once all items have been handled.
        preloadList.Clear();
        yield break;
    }
    public void AddAsyncLoadData(fcAsyncLoadQueueInfo async_info)
    {
        this._async_load_list.Enqueue(async_info);
    }
    public void ClearAsyncList()
    {
        this._async_load_list.Clear();
    }
    public fcAsyncLoadQueueInfo GetAsyncInfo(string file_name, System.Type type)
    {
        if (this._current_async_info != null)
        {
            // Matching ignores case but also requires the same requested type; the current entry
            // is checked before the queue, in queue order.
            if (string.Compare(this._current_async_info._file_name, file_name, System.StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                if (this._current_async_info._type == type)
                {
                    return _current_async_info;
                }
            }
        }
        fcAsyncLoadQueueInfo[] array = this._async_load_list.ToArray();
        fcAsyncLoadQueueInfo info = null;
        for (int i = 0; i < array.Length; ++i)
        {
            info = array[i];
            if (string.Compare(info._file_name, file_name, System.StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                if (info._type == type)
                {
                    return info;
                }
            }
        }
        return null;
    }
    public bool IsAsyncLoadComplete()
    {
        // Complete only when nothing is queued and no request is in flight.
        return (this._async_load_list.Count <= 0 && this._current_async_req == null);
    }
    public bool IsExistResource(string file_name)
    {
        // Exact key lookup, so the name must already be upper-case.
        return this._dicResDatas.ContainsKey(file_name);
    }
    string _GetStreamingPath()
    {
        string strStreamingDir = string.Empty;
        if (fcSingleton<fcResourceManager>.Instance._is_obb == true)
        {
            string obbPath = fcSingleton<fcResourceManager>.Instance.GetExpansionFilePath();
            // With an expansion file, the streaming root is a jar URL into the assets folder
            // inside that file; otherwise it is the app's streaming assets folder.
            strStreamingDir = string.Format("jar:file://{0}/{1}!/assets/", obbPath, fcSingleton<fcResourceManager>.Instance._obb_name);
        }
        else
        {
            strStreamingDir = Application.streamingAssetsPath + "/";
        }

        return strStreamingDir;
    }
}
