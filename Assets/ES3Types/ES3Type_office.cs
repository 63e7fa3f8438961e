// This serializer is made for use with Easy Save 3

using UnityEngine;
using UnityEngine.UI;
using System;

namespace ES3Types
{
/// <summary>
/// Serializer for office.
/// </summary>
[ES3PropertiesAttribute(new string[] {"businessPoints", "maxBusinessPoints", "counter", "counterMax", "expences"})]
public class ES3Type_office : ES3ComponentType
{
	public static ES3Type Instance;

	public ES3Type_office() : base(typeof(office))
	{ 
		Instance = this;
	}

	// Writes the four int counters with explicit int serializers. expences has none, so Easy Save
	// picks the serializer for the OfficeExpence array from the value's type.
	protected override void WriteComponent(object obj, ES3Writer writer)
	{
		var instance = (office)obj;
		
		writer.WriteProperty("businessPoints", instance.businessPoints, ES3Type_int.Instance);
		writer.WriteProperty("maxBusinessPoints", instance.maxBusinessPoints, ES3Type_int.Instance);
		writer.WriteProperty("counter", instance.counter, ES3Type_int.Instance);
		writer.WriteProperty("counterMax", instance.counterMax, ES3Type_int.Instance);
		writer.WriteProperty("expences", instance.expences);
	}

	// Updates an existing office component by key. Order in the save is free, unknown keys are
	// skipped and absent keys leave fields unchanged. expences is replaced by the newly read array
	// rather than merged into the old one.
	protected override void ReadComponent<T>(ES3Reader reader, object obj)
	{
		var instance = (office)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "businessPoints":
					instance.businessPoints = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "maxBusinessPoints":
					instance.maxBusinessPoints = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "counter":
					instance.counter = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "counterMax":
					instance.counterMax = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "expences":
					instance.expences = reader.Read<office.OfficeExpence[]>();
					break;
				default:
					reader.Skip();
					break;
			}
		}
	}
}

/// <summary>
/// Serializer for office[].
/// </summary>
public class ES3Type_officeArray : ES3ArrayType
{
	public static ES3Type Instance;

	/// <summary>
	/// Uses ES3Type_office.Instance as its element serializer, read when this constructor runs.
	/// </summary>
	public ES3Type_officeArray() : base(typeof(office[]), ES3Type_office.Instance)
	{
		Instance = this;
	}
}
}
