/// <summary>
/// Delegate that takes one fcE_MESSAGE_BOX_CONFIRM_TYPE value and returns nothing.
/// </summary>
public delegate void Callback_1(fcE_MESSAGE_BOX_CONFIRM_TYPE type);
