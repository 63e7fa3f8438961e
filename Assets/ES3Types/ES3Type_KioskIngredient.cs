/*
 * Serializes KioskIngredients.KioskIngredient objects: a name, a base ingredient id, a float price
 * and fourteen int counters. WriteObject stores each field under its own key with an explicit
 * primitive serializer. Each ReadObject overload assigns values back by key into an existing
 * ingredient or into a newly constructed one. The array type lets ES3 handle arrays of
 * ingredients, and the KioskIngredients component serializer relies on this type for the elements
 * of its list.
 */
using UnityEngine;

namespace ES3Types
{
	/// <summary>
	/// The attribute lists seventeen keys, and the writer and reader each handle those same
	/// seventeen; a new KioskIngredient field must be added in all three places, or it is neither
	/// saved nor restored.
	/// </summary>
	[ES3PropertiesAttribute("name", "baseIngredientID", "qualityToday", "qualityYesterday", "qualityTommorow", "price", "planToday", "planYesterday", "planTommorow", "toBuyTommorow", "usedToday", "usedYesterday", "leftToday", "leftYesterday", "urgentPlanToday", "urgentToday", "urgentYesterday")]
	public class ES3Type_KioskIngredient : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskIngredient() : base(typeof(KioskIngredients.KioskIngredient)){ Instance = this; }


		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskIngredients.KioskIngredient)obj;
			
			
			// Values go through explicit serializers: string for name, float for price, and int
			// for every other field.
			writer.WriteProperty("name", instance.name, ES3Type_string.Instance);
			writer.WriteProperty("baseIngredientID", instance.baseIngredientID, ES3Type_int.Instance);
			writer.WriteProperty("qualityToday", instance.qualityToday, ES3Type_int.Instance);
			writer.WriteProperty("qualityYesterday", instance.qualityYesterday, ES3Type_int.Instance);
			// Keys keep the spelling Tommorow exactly; changing it here but not in the reader
			// leaves the saved value unmatched, so it is skipped on load.
			writer.WriteProperty("qualityTommorow", instance.qualityTommorow, ES3Type_int.Instance);
			// price is the only float here, so the reader must read it as Single to match what was
			// written.
			writer.WriteProperty("price", instance.price, ES3Type_float.Instance);
			writer.WriteProperty("planToday", instance.planToday, ES3Type_int.Instance);
			writer.WriteProperty("planYesterday", instance.planYesterday, ES3Type_int.Instance);
			writer.WriteProperty("planTommorow", instance.planTommorow, ES3Type_int.Instance);
			writer.WriteProperty("toBuyTommorow", instance.toBuyTommorow, ES3Type_int.Instance);
			writer.WriteProperty("usedToday", instance.usedToday, ES3Type_int.Instance);
			writer.WriteProperty("usedYesterday", instance.usedYesterday, ES3Type_int.Instance);
			writer.WriteProperty("leftToday", instance.leftToday, ES3Type_int.Instance);
			writer.WriteProperty("leftYesterday", instance.leftYesterday, ES3Type_int.Instance);
			writer.WriteProperty("urgentPlanToday", instance.urgentPlanToday, ES3Type_int.Instance);
			writer.WriteProperty("urgentToday", instance.urgentToday, ES3Type_int.Instance);
			writer.WriteProperty("urgentYesterday", instance.urgentYesterday, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskIngredients.KioskIngredient)obj;
			// Each key is handled as it arrives. If a save held the same key twice, the later
			// value would overwrite the earlier one.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "name":
						instance.name = reader.Read<System.String>(ES3Type_string.Instance);
						break;
					case "baseIngredientID":
						instance.baseIngredientID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "qualityToday":
						instance.qualityToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "qualityYesterday":
						instance.qualityYesterday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "qualityTommorow":
						instance.qualityTommorow = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "price":
						// Read with the float serializer, mirroring the write; reading it as Int32
						// would not match the stored value.
						instance.price = reader.Read<System.Single>(ES3Type_float.Instance);
						break;
					case "planToday":
						instance.planToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "planYesterday":
						instance.planYesterday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "planTommorow":
						instance.planTommorow = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "toBuyTommorow":
						instance.toBuyTommorow = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "usedToday":
						instance.usedToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "usedYesterday":
						instance.usedYesterday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "leftToday":
						instance.leftToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "leftYesterday":
						instance.leftYesterday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "urgentPlanToday":
						instance.urgentPlanToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "urgentToday":
						instance.urgentToday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "urgentYesterday":
						instance.urgentYesterday = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					default:
						// Unrecognised keys are consumed and ignored, so the fields that are
						// recognised still load.
						reader.Skip();
						break;
				}
			}
		}

		protected override object ReadObject<T>(ES3Reader reader)
		{
			// A new ingredient starts from its parameterless constructor, so any counter absent
			// from the save keeps the constructor's value.
			var instance = new KioskIngredients.KioskIngredient();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}


	public class ES3Type_KioskIngredientArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Uses ES3Type_KioskIngredient.Instance, which must already be set when this array type is
		/// constructed.
		/// </summary>
		public ES3Type_KioskIngredientArray() : base(typeof(KioskIngredients.KioskIngredient[]), ES3Type_KioskIngredient.Instance)
		{
			Instance = this;
		}
	}
}
