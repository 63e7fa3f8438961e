/*
 * Saves and restores the lotsOffers list of a ShopLots component for Easy Save 3 under a single
 * key. ReadComponent reads the list back into an existing component and skips any other stored
 * key. The array type reuses ES3Type_ShopLots.Instance, which must be set before it is
 * constructed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("lotsOffers")]
public class ES3Type_ShopLots : ES3ComponentType
{
	public static ES3Type Instance;

	public ES3Type_ShopLots() : base(typeof(global::ShopLots)){ Instance = this; }

	protected override void WriteComponent(object obj, ES3Writer writer)
	{
		var instance = (global::ShopLots)obj;
		
	
			writer.WriteProperty("lotsOffers", instance.lotsOffers);
	
		
		
	}

	protected override void ReadComponent<T>(ES3Reader reader, object obj)
	{
		var instance = (global::ShopLots)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "lotsOffers":
					// The loaded List<Lot> replaces the component's current list instead of being
					// merged with it. If the key is absent, the existing list stays as it was.
					instance.lotsOffers = reader.Read<System.Collections.Generic.List<global::Lot>>(); //List`1
					break;
				default:
					reader.Skip();
					break;
			}
		}
	}
}

public class ES3Type_ShopLotsArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_ShopLotsArray() : base(typeof(global::ShopLots[]), ES3Type_ShopLots.Instance)
	{
		Instance = this;
	}
}
}
