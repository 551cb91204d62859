/// <summary>
/// Delegate that takes no arguments and returns nothing; any void method fits.
/// </summary>
public delegate void Callback();
