/// <summary>
/// Five sizes from XS to XL, declared smallest first, values 0 to 4.
/// </summary>
public enum Sizes { XS, S, M, L, XL}
