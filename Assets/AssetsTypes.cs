/// <summary>
/// Names five asset categories: coffee machines, kiosks, lots, cash and inventory.
/// </summary>
public enum AssetsTypes { Coffeemachines,Kiosks,Lots,Cash,Inventory}
