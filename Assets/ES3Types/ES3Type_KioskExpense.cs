/*
 * Serializes KioskFinance.KioskExpense, a plain object, as five keys: a name string, an
 * ExpenceTypes value, an int value, an int-array history and an int amountWeek. Only type relies
 * on the library to choose a serializer. Loading creates a new instance and fills it through the
 * overload that reads into an existing object.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"name", "type", "value", "history", "amountWeek"})]
	public class ES3Type_KioskExpense : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskExpense() : base(typeof(KioskFinance.KioskExpense))
		{
			Instance = this;
		}

		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskFinance.KioskExpense)obj;

			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
			// type has no explicit serializer, so Easy Save resolves one for the ExpenceTypes
			// value.
			writer.WriteProperty("type", instance.type);
			writer.WriteProperty("value", instance.value, ES3Type_int.Instance);
			// history is stored whole through the int-array serializer, while value is a single
			// int, unlike the List<int> value in CompanyFinance.Expence.
			writer.WriteProperty("history", instance.history, ES3Type_intArray.Instance);
			writer.WriteProperty("amountWeek", instance.amountWeek, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskFinance.KioskExpense)obj;
			// Each stored key sets one field; absent keys leave the values from construction, and
			// unknown ones are skipped.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "name":
						instance.name = reader.Read<System.String>(ES3Type_string.Instance);
						break;
					case "type":
						instance.type = reader.Read<ExpenceTypes>();
						break;
					case "value":
						instance.value = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "history":
						instance.history = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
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

		// Builds the expense with its parameterless constructor and then populates it, so every
		// load returns a separate object.
		protected override object ReadObject<T>(ES3Reader reader)
		{
			var instance = new KioskFinance.KioskExpense();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}

	public class ES3Type_KioskExpenseArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Requires ES3Type_KioskExpense.Instance to be set before this constructor runs.
		/// </summary>
		public ES3Type_KioskExpenseArray() : base(typeof(KioskFinance.KioskExpense[]), ES3Type_KioskExpense.Instance)
		{
			Instance = this;
		}
	}
}
