/// <summary>
/// Names four sources of incoming cash: sales, asset sales, loans and investment.
/// </summary>
public enum CashInTypes { Sale,SaleOfAsset,Loan,Investment}
