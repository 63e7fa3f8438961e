/*
 * Saves and loads a KioskFinance component with Easy Save 3. WriteComponent stores eight fields
 * under fixed keys. ReadComponent walks the saved property names and assigns each match back onto
 * the component that already exists. The key strings in the attribute, the writer and the reader
 * must agree: a key the reader does not recognise is skipped, and the field it belonged to keeps
 * whatever value the component already had. The array type wraps this serializer for
 * KioskFinance[] values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace ES3Types
{
	[ES3PropertiesAttribute("expenses", "incomes", "totalNet", "totalIncome", "totalExpence", "resultWeek", "incomeWeek", "expencesWeek")]
	public class ES3Type_KioskFinance : ES3ComponentType
	{
		/// <summary>
		/// Set only by the constructor, so it is null until ES3 builds this type; the array type
		/// below reads it when it is constructed.
		/// </summary>
		public static ES3Type Instance = null;

		public ES3Type_KioskFinance() : base(typeof(KioskFinance)){ Instance = this; }


		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (KioskFinance)obj;
			
			
			writer.WriteProperty("expenses", instance.expenses);
			writer.WriteProperty("incomes", instance.incomes);
			writer.WriteProperty("totalNet", instance.totalNet);
			writer.WriteProperty("totalIncome", instance.totalIncome);
			writer.WriteProperty("totalExpence", instance.totalExpence);
			// The three weekly arrays pass the int-array serializer explicitly, while the arrays
			// and lists above leave the choice of serializer to ES3.
			writer.WriteProperty("resultWeek", instance.resultWeek, ES3Type_intArray.Instance);
			writer.WriteProperty("incomeWeek", instance.incomeWeek, ES3Type_intArray.Instance);
			writer.WriteProperty("expencesWeek", instance.expencesWeek, ES3Type_intArray.Instance);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskFinance)obj;
			// Properties are matched by name, so the order they were saved in does not matter, and
			// a key absent from the save leaves its field untouched.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "expenses":
						instance.expenses = reader.Read<KioskFinance.KioskExpense[]>();
						break;
					case "incomes":
						instance.incomes = reader.Read<KioskFinance.KioskIncome[]>();
						break;
					case "totalNet":
						instance.totalNet = reader.Read<System.Collections.Generic.List<System.Int32>>();
						break;
					case "totalIncome":
						instance.totalIncome = reader.Read<System.Collections.Generic.List<System.Int32>>();
						break;
					case "totalExpence":
						instance.totalExpence = reader.Read<System.Collections.Generic.List<System.Int32>>();
						break;
					case "resultWeek":
						instance.resultWeek = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "incomeWeek":
						instance.incomeWeek = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "expencesWeek":
						instance.expencesWeek = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					default:
						// Skipping consumes the unrecognised value so the next property name is
						// read from the right position.
						reader.Skip();
						break;
				}
			}
		}
	}


	public class ES3Type_KioskFinanceArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Takes ES3Type_KioskFinance.Instance at construction, so the element type must already be
		/// built or null is passed here.
		/// </summary>
		public ES3Type_KioskFinanceArray() : base(typeof(KioskFinance[]), ES3Type_KioskFinance.Instance)
		{
			Instance = this;
		}
	}
}
