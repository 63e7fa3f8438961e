/*
 * Serializes CompanyFinance.Liability entries for Easy Save 3 as four keyed properties: an enum
 * type, a name, a List<int> value and an int amountWeek. Writing and reading mirror each other key
 * for key. The overload that takes only a reader builds a new Liability and fills it through the
 * same switch. The array type depends on ES3Type_Liability.Instance already being set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("type", "name", "value", "amountWeek")]
public class ES3Type_Liability : ES3ObjectType
{
	public static ES3Type Instance;

	public ES3Type_Liability() : base(typeof(global::CompanyFinance.Liability)){ Instance = this; }

	
	protected override void WriteObject(object obj, ES3Writer writer)
	{
		var instance = (global::CompanyFinance.Liability)obj;
		
	
			// Unlike the int and string fields, the enum and the list are written with no explicit
			// ES3Type, and the matching reads also call Read<T>() without one.
			writer.WriteProperty("type", instance.type);
	
		
		
	
			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("value", instance.value);
	
		
		
	
			writer.WriteProperty("amountWeek", instance.amountWeek, ES3Type_int.Instance);
	
		
		
	}

	protected override void ReadObject<T>(ES3Reader reader, object obj)
	{
		var instance = (global::CompanyFinance.Liability)obj;
		// Each case string must match the key written in WriteObject exactly. A mismatch sends the
		// value to reader.Skip and leaves the field unchanged.
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "type":
					instance.type = reader.Read<global::LiabilitiesTypes>(); //LiabilitiesTypes
					break;
				case "name":
					instance.name = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "value":
					instance.value = reader.Read<System.Collections.Generic.List<System.Int32>>(); //List`1
					break;
				case "amountWeek":
					instance.amountWeek = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				default:
					reader.Skip();
					break;
			}
		}
	}
	
	protected override object ReadObject<T>(ES3Reader reader)
	{
		// The new Liability keeps its constructor defaults for any of the four keys absent from
		// the data.
		var instance = new global::CompanyFinance.Liability();
		ReadObject<T>(reader, instance);
		return instance;
	}
}

public class ES3Type_LiabilityArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_LiabilityArray() : base(typeof(global::CompanyFinance.Liability[]), ES3Type_Liability.Instance)
	{
		Instance = this;
	}
}
}
