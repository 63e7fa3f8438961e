/// <summary>
/// Only one district is declared, with value 0.
/// </summary>
public enum Districts { downtown }
