/// <summary>
/// Delegate that takes a file name, a preload type and a Unity object.
/// </summary>
public delegate void PreloadCallback(string file_name, fcE_Preload_Type type, UnityEngine.Object obj);
