/// <summary>
/// Names four liability categories: overdraft, capital, loan, and profit or loss.
/// </summary>
public enum LiabilitiesTypes { Overdraft, Capital, Loan, ProfitLoss}
