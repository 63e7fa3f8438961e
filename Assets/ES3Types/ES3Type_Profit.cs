/*
 * Serializes CompanyFinance.Profit entries for Easy Save 3 under the same four keys that the
 * Liability serializer uses: type, name, a List<int> value and amountWeek. WriteObject and the
 * fill-in ReadObject mirror each other. The other ReadObject overload creates an empty Profit and
 * routes it through that switch. ES3Type_ProfitArray takes ES3Type_Profit.Instance at
 * construction, so the element type must exist first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("type", "name", "value", "amountWeek")]
public class ES3Type_Profit : ES3ObjectType
{
	public static ES3Type Instance;

	public ES3Type_Profit() : base(typeof(global::CompanyFinance.Profit)){ Instance = this; }

	
	protected override void WriteObject(object obj, ES3Writer writer)
	{
		var instance = (global::CompanyFinance.Profit)obj;
		
	
			writer.WriteProperty("type", instance.type);
	
		
		
	
			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("value", instance.value);
	
		
		
	
			writer.WriteProperty("amountWeek", instance.amountWeek, ES3Type_int.Instance);
	
		
		
	}

	protected override void ReadObject<T>(ES3Reader reader, object obj)
	{
		var instance = (global::CompanyFinance.Profit)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "type":
					// type is read as ProfitTypes, so the stored value must belong to that enum,
					// not to the LiabilitiesTypes used by the Liability serializer.
					instance.type = reader.Read<global::ProfitTypes>(); //ProfitTypes
					break;
				case "name":
					instance.name = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "value":
					// The loaded list replaces the current value list as a whole and is not merged
					// into it.
					instance.value = reader.Read<System.Collections.Generic.List<System.Int32>>(); //List`1
					break;
				case "amountWeek":
					instance.amountWeek = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				default:
					// Keys with no matching case are skipped, leaving those fields of the Profit
					// unchanged.
					reader.Skip();
					break;
			}
		}
	}
	
	protected override object ReadObject<T>(ES3Reader reader)
	{
		var instance = new global::CompanyFinance.Profit();
		ReadObject<T>(reader, instance);
		return instance;
	}
}

public class ES3Type_ProfitArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_ProfitArray() : base(typeof(global::CompanyFinance.Profit[]), ES3Type_Profit.Instance)
	{
		Instance = this;
	}
}
}
