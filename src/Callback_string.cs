/// <summary>
/// Delegate that takes a single string value and returns nothing.
/// </summary>
public delegate void Callback_string(string value);
