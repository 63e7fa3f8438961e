/*
 * Serializes KioskFinance.KioskIncome objects, which are plain objects rather than components,
 * storing name, type, value, history and amountWeek. Reading either fills an existing income in
 * place or, through the one-argument ReadObject, builds a new one and fills it. The array type
 * handles KioskIncome[] values such as the incomes field that the finance serializer writes.
 */
using UnityEngine;

namespace ES3Types
{
	[ES3PropertiesAttribute("name", "type", "value", "history", "amountWeek")]
	public class ES3Type_KioskIncome : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskIncome() : base(typeof(KioskFinance.KioskIncome)){ Instance = this; }


		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskFinance.KioskIncome)obj;
			
			
			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
			// type holds a ProfitTypes value, written without an explicit serializer and read back
			// with Read<ProfitTypes>().
			writer.WriteProperty("type", instance.type);
			writer.WriteProperty("value", instance.value, ES3Type_int.Instance);
			writer.WriteProperty("history", instance.history, ES3Type_intArray.Instance);
			writer.WriteProperty("amountWeek", instance.amountWeek, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskFinance.KioskIncome)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "name":
						instance.name = reader.Read<System.String>(ES3Type_string.Instance);
						break;
					case "type":
						instance.type = reader.Read<ProfitTypes>();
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

		protected override object ReadObject<T>(ES3Reader reader)
		{
			// Fields not found in the save keep what the parameterless constructor gives them, so
			// a save lacking amountWeek yields the constructor's amountWeek.
			var instance = new KioskFinance.KioskIncome();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}


	public class ES3Type_KioskIncomeArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Depends on ES3Type_KioskIncome.Instance having been set first; otherwise the element
		/// type passed is null.
		/// </summary>
		public ES3Type_KioskIncomeArray() : base(typeof(KioskFinance.KioskIncome[]), ES3Type_KioskIncome.Instance)
		{
			Instance = this;
		}
	}
}
