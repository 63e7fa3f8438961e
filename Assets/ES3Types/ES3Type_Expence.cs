/*
 * Serializes CompanyFinance.Expence, a plain object, as four keys: an ExpenceTypes value, a string
 * name, a list of ints and an int. Two of the writes pass no serializer and leave the choice to
 * Easy Save by runtime type. Loading builds a new Expence and fills it by key.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"type", "name", "value", "amountWeek"})]
	public class ES3Type_Expence : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_Expence() : base(typeof(CompanyFinance.Expence))
		{
			Instance = this;
		}

		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (CompanyFinance.Expence)obj;

			// type and value are written without an explicit ES3Type, so Easy Save resolves one
			// from each value's runtime type.
			writer.WriteProperty("type", instance.type);
			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
			writer.WriteProperty("value", instance.value);
			writer.WriteProperty("amountWeek", instance.amountWeek, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (CompanyFinance.Expence)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "type":
						instance.type = reader.Read<ExpenceTypes>();
						break;
					case "name":
						instance.name = reader.Read<System.String>(ES3Type_string.Instance);
						break;
					case "value":
						// value is a List<int> here, unlike the single int of the same name in
						// KioskFinance.KioskExpense; the read type must match what was written.
						instance.value = reader.Read<System.Collections.Generic.List<System.Int32>>();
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

		// Each read yields a new Expence built with its parameterless constructor; keys absent
		// from the save keep that constructor's values.
		protected override object ReadObject<T>(ES3Reader reader)
		{
			var instance = new CompanyFinance.Expence();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}

	public class ES3Type_ExpenceArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Depends on ES3Type_Expence.Instance already being set.
		/// </summary>
		public ES3Type_ExpenceArray() : base(typeof(CompanyFinance.Expence[]), ES3Type_Expence.Instance)
		{
			Instance = this;
		}
	}
}
