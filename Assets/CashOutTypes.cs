/// <summary>
/// Names the categories of outgoing cash, from salary and ingredients to marketing.
/// </summary>
public enum CashOutTypes { Salary, Ingredients,Loans,Taxes,Rent,AssetsBuy, PurchaseAssets, Operations, Marketing }
