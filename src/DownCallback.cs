/// <summary>
/// Delegate that takes a fcDownInfo and a flag saying whether an error occurred.
/// </summary>
public delegate void DownCallback(fcDownInfo down_info, bool is_error);
