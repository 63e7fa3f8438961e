/*
 * Serializes KioskMarketing.KioskMarketingCustomerType objects for Easy Save 3 as six keyed
 * properties, one of which, attraction, is a private field. WriteObject writes the public values
 * with explicit ES3Types and writes the private field through WritePrivateField. The fill-in
 * ReadObject assigns the values back by key, and the other overload builds a new instance and
 * delegates to it. ES3Type_KioskMarketingCustomerTypeArray relies on the element type's Instance
 * being set before the array type is constructed.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("baseCustomerID", "recognitionAmount", "opinion", "nextForgetTick", "attraction", "sold")]
public class ES3Type_KioskMarketingCustomerType : ES3ObjectType
{
	public static ES3Type Instance;

	public ES3Type_KioskMarketingCustomerType() : base(typeof(global::KioskMarketing.KioskMarketingCustomerType)){ Instance = this; }

	
	protected override void WriteObject(object obj, ES3Writer writer)
	{
		var instance = (global::KioskMarketing.KioskMarketingCustomerType)obj;
		
	
			writer.WriteProperty("baseCustomerID", instance.baseCustomerID, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("recognitionAmount", instance.recognitionAmount, ES3Type_int.Instance);
	
		
		
	
			// opinion is the only float property and uses ES3Type_float, while the other public
			// values are ints.
			writer.WriteProperty("opinion", instance.opinion, ES3Type_float.Instance);
	
		
		
	
			writer.WriteProperty("nextForgetTick", instance.nextForgetTick, ES3Type_int.Instance);
	
		
		
	
			// attraction is private, so it is written by field name and by value, not by reference
			// as kiosk is in the Lot serializer.
			writer.WritePrivateField("attraction", instance);
	
		
		
	
			writer.WriteProperty("sold", instance.sold, ES3Type_int.Instance);
	
		
		
	}

	protected override void ReadObject<T>(ES3Reader reader, object obj)
	{
		var instance = (global::KioskMarketing.KioskMarketingCustomerType)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "baseCustomerID":
					instance.baseCustomerID = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "recognitionAmount":
					instance.recognitionAmount = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "opinion":
					instance.opinion = reader.Read<System.Single>(ES3Type_float.Instance);
					break;
				case "nextForgetTick":
					instance.nextForgetTick = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "attraction":
					// The stored value is read as an int with no explicit ES3Type and set by name,
					// so the read assumes the private field holds an int.
					reader.SetPrivateField("attraction", reader.Read<System.Int32>(), instance);
					break;
				case "sold":
					instance.sold = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				default:
					reader.Skip();
					break;
			}
		}
	}
	
	protected override object ReadObject<T>(ES3Reader reader)
	{
		// The new instance keeps its constructor defaults for any key absent from the stored data.
		var instance = new global::KioskMarketing.KioskMarketingCustomerType();
		ReadObject<T>(reader, instance);
		return instance;
	}
}

public class ES3Type_KioskMarketingCustomerTypeArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_KioskMarketingCustomerTypeArray() : base(typeof(global::KioskMarketing.KioskMarketingCustomerType[]), ES3Type_KioskMarketingCustomerType.Instance)
	{
		Instance = this;
	}
}
}
