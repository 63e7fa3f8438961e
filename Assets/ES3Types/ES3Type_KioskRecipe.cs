/*
 * Serializes Kiosk.KioskRecipe objects for Easy Save 3 as seven named properties and reads them
 * back by key. WriteObject writes each field with the ES3Type that matches its C# type. The two
 * ReadObject overloads share one switch: one fills an existing recipe, and the other constructs an
 * empty KioskRecipe and delegates to the first. ES3Type_KioskRecipeArray takes the element
 * serializer from the static Instance, so the element type must be constructed before the array
 * type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("baserecipeID", "sold", "income", "price", "quality", "brewTime", "canBeBrewed")]
public class ES3Type_KioskRecipe : ES3ObjectType
{
	/// <summary>
	/// Set by the constructor, so it stays null until an ES3Type_KioskRecipe has been created.
	/// </summary>
	public static ES3Type Instance;

	public ES3Type_KioskRecipe() : base(typeof(global::Kiosk.KioskRecipe)){ Instance = this; }

	
	protected override void WriteObject(object obj, ES3Writer writer)
	{
		var instance = (global::Kiosk.KioskRecipe)obj;
		
	
			writer.WriteProperty("baserecipeID", instance.baserecipeID, ES3Type_int.Instance);
	
		
		
	
			// sold and income are stored as whole int arrays through ES3Type_intArray, and both
			// are written at whatever length the recipe currently holds.
			writer.WriteProperty("sold", instance.sold, ES3Type_intArray.Instance);
	
		
		
	
			writer.WriteProperty("income", instance.income, ES3Type_intArray.Instance);
	
		
		
	
			writer.WriteProperty("price", instance.price, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("quality", instance.quality, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("brewTime", instance.brewTime, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("canBeBrewed", instance.canBeBrewed, ES3Type_bool.Instance);
	
		
		
	}

	protected override void ReadObject<T>(ES3Reader reader, object obj)
	{
		var instance = (global::Kiosk.KioskRecipe)obj;
		// Properties are handled in the order they appear in the stored data, not in the attribute
		// order. A property missing from the data leaves that field at its current value.
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "baserecipeID":
					instance.baserecipeID = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "sold":
					instance.sold = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
					break;
				case "income":
					instance.income = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
					break;
				case "price":
					instance.price = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "quality":
					instance.quality = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "brewTime":
					instance.brewTime = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "canBeBrewed":
					instance.canBeBrewed = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				default:
					// Keys with no case here are skipped so that the remaining properties of the
					// recipe still load.
					reader.Skip();
					break;
			}
		}
	}
	
	protected override object ReadObject<T>(ES3Reader reader)
	{
		// A fresh recipe keeps its constructor defaults for any property absent from the stored
		// data.
		var instance = new global::Kiosk.KioskRecipe();
		ReadObject<T>(reader, instance);
		return instance;
	}
}

public class ES3Type_KioskRecipeArray : ES3ArrayType
{
	public static ES3Type Instance;

	/// <summary>
	/// ES3Type_KioskRecipe.Instance is read when this constructor runs, so if the element type has
	/// not been created yet, the array type gets null as its element serializer.
	/// </summary>
	public ES3Type_KioskRecipeArray() : base(typeof(global::Kiosk.KioskRecipe[]), ES3Type_KioskRecipe.Instance)
	{
		Instance = this;
	}
}
}
