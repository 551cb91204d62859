/*
 * Declares the contract for a resource backend: setup, loading by file name, start-bundle loading
 * with a completion check, callback-driven preloading, and an asynchronous load queue.
 */
using System.Collections.Generic;
using UnityEngine;

public interface fcResource
{
	void Init();
	Object Load(string fileName);
	void Refresh();
	void LoadStartBundles();
	bool IsBundleLoadComplete();
	void StartPreload(Dictionary<string, fcE_Preload_Type> preloadList, PreloadCallback preloadCall);
	void AddAsyncLoadData(fcAsyncLoadQueueInfo async_info);
	void ClearAsyncList();
	fcAsyncLoadQueueInfo GetAsyncInfo(string file_name, System.Type type);
	bool IsExistResource(string file_name);
};
