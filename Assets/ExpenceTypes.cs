/// <summary>
/// Names eight expense categories, from salary and rent to a final Other.
/// </summary>
public enum ExpenceTypes { Salary, Ingredients, Rent, Maintance, Equipment, Marketing, Loans, Other }
