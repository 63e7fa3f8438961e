/// <summary>
/// Four ergonomy grades declared from low to perfect, so values run 0 to 3.
/// </summary>
public enum Ergonomy { low,normal,good,perfect}
