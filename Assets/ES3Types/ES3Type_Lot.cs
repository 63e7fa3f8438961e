/*
 * Saves and restores the state of Lot components for Easy Save 3, covering twenty keyed properties
 * that range from ownership and prices to visit statistics, location and identifiers.
 * WriteComponent writes them in a fixed order. ReadComponent walks the stored keys, assigns each
 * into an existing Lot and skips any key it does not know. The private kiosk field and the task
 * property are stored by reference rather than by value. Only the fill-in reader is defined here,
 * and ES3Type_LotArray borrows ES3Type_Lot.Instance, which must already be set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("title", "owned", "rentPrice", "marketValue", "value", "kiosk", "kioskID", "investigated", "forSale", "forRent", "size", "popularity", "lastUpdateTick", "district", "visitsWorkday", "visitsWeekend", "visitsType", "location", "task", "id")]
public class ES3Type_Lot : ES3ComponentType
{
	public static ES3Type Instance;

	public ES3Type_Lot() : base(typeof(global::Lot)){ Instance = this; }

	protected override void WriteComponent(object obj, ES3Writer writer)
	{
		var instance = (global::Lot)obj;
		
	
			writer.WriteProperty("title", instance.title, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("owned", instance.owned, ES3Type_bool.Instance);
	
		
		
	
			writer.WriteProperty("rentPrice", instance.rentPrice, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("marketValue", instance.marketValue, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("value", instance.value, ES3Type_int.Instance);
	
		
		
	
			// kiosk is private, so it is written by name through the writer's private-field helper
			// and stored as a reference to the Kiosk rather than a full copy.
			writer.WritePrivateFieldByRef("kiosk", instance);
	
		
		
	
			writer.WriteProperty("kioskID", instance.kioskID, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("investigated", instance.investigated, ES3Type_bool.Instance);
	
		
		
	
			writer.WriteProperty("forSale", instance.forSale, ES3Type_bool.Instance);
	
		
		
	
			writer.WriteProperty("forRent", instance.forRent, ES3Type_bool.Instance);
	
		
		
	
			// size, popularity, district, visitsWorkday, visitsWeekend and location are written
			// without an explicit ES3Type, and their reads below likewise pass none.
			writer.WriteProperty("size", instance.size);
	
		
		
	
			writer.WriteProperty("popularity", instance.popularity);
	
		
		
	
			writer.WriteProperty("lastUpdateTick", instance.lastUpdateTick, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("district", instance.district);
	
		
		
	
			writer.WriteProperty("visitsWorkday", instance.visitsWorkday);
	
		
		
	
			writer.WriteProperty("visitsWeekend", instance.visitsWeekend);
	
		
		
	
			// visitsType is stored as one whole int array at its current length.
			writer.WriteProperty("visitsType", instance.visitsType, ES3Type_intArray.Instance);
	
		
		
	
			writer.WriteProperty("location", instance.location);
	
		
		
	
			// task is stored as a reference, just as kiosk is, so loading it yields a Task object
			// rather than a copy of its fields.
			writer.WritePropertyByRef("task", instance.task);
	
		
		
	
			writer.WriteProperty("id", instance.id, ES3Type_int.Instance);
	
		
		
	}

	protected override void ReadComponent<T>(ES3Reader reader, object obj)
	{
		var instance = (global::Lot)obj;
		// Keys are processed in stored order. The Lot keeps its current value for any key absent
		// from the data; for example, data holding only "owned" and "forSale" changes just those
		// two fields.
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "title":
					instance.title = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "owned":
					instance.owned = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "rentPrice":
					instance.rentPrice = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "marketValue":
					instance.marketValue = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "value":
					instance.value = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "kiosk":
					// The private kiosk field cannot be assigned directly, so the loaded Kiosk is
					// cast to object and set by name. The string "kiosk" must match on both the
					// write and read sides.
					reader.SetPrivateField("kiosk", (System.Object)reader.Read<global::Kiosk>(), instance);
					break;
				case "kioskID":
					instance.kioskID = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "investigated":
					instance.investigated = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "forSale":
					instance.forSale = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "forRent":
					instance.forRent = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "size":
					instance.size = reader.Read<global::Sizes>(); //Sizes
					break;
				case "popularity":
					// popularities and Visits are nested in Lot, and Locations is nested in
					// ObjectBehaviour, so these reads name them through their outer types.
					instance.popularity = reader.Read<global::Lot.popularities>(); //popularities
					break;
				case "lastUpdateTick":
					instance.lastUpdateTick = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "district":
					instance.district = reader.Read<global::Districts>(); //Districts
					break;
				case "visitsWorkday":
					instance.visitsWorkday = reader.Read<global::Lot.Visits>(); //Visits
					break;
				case "visitsWeekend":
					instance.visitsWeekend = reader.Read<global::Lot.Visits>(); //Visits
					break;
				case "visitsType":
					instance.visitsType = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
					break;
				case "location":
					instance.location = reader.Read<global::ObjectBehaviour.Locations>(); //Locations
					break;
				case "task":
					instance.task = reader.Read<global::Task>(); //Task
					break;
				case "id":
					instance.id = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				default:
					// An unknown key is skipped without stopping the loop, so the other Lot fields
					// still load.
					reader.Skip();
					break;
			}
		}
	}
}

public class ES3Type_LotArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_LotArray() : base(typeof(global::Lot[]), ES3Type_Lot.Instance)
	{
		Instance = this;
	}
}
}
