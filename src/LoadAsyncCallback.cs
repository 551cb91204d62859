/// <summary>
/// Delegate that takes a file name, a Unity object and an untyped extra parameter.
/// </summary>
public delegate void LoadAsyncCallback(string file_name, UnityEngine.Object obj, object param);
