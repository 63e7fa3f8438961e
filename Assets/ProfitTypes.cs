/// <summary>
/// Names four revenue categories: coffee, snack and drink sales plus active selling.
/// </summary>
public enum ProfitTypes {CoffeeSale,SnacksSale,DrinkSale,ActiveSell}
