/// <summary>
/// Callback signatures that views hold for their handlers to fill in.
/// </summary>
public delegate void OrderCallback();

public delegate void OrderCallbackWithParam<T>(T param);

public delegate void Notification(object param);
