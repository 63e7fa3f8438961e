/// <summary>
/// Four game speed settings, from pause to faster, declared in order.
/// </summary>
public enum speed { pause,normal,fast,faster}
