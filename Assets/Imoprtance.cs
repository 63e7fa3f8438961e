/// <summary>
/// Three importance levels, low to hi, with underlying values 0 to 2.
/// </summary>
public enum Imoprtance { low,mid,hi}
