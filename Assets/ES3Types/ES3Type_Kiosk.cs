/*
 * Saves and loads a Kiosk component through Easy Save 3 as sixteen named properties. Most are
 * ints, two are bools, clearness is a float and coffeBrewed is an int array. Three values need the
 * library to pick a serializer: recipes, a list of Kiosk.KioskRecipe; location, read back as
 * ObjectBehaviour.Locations; and coffeTopBrewed, which is written with WritePropertyByRef and read
 * as a baseRecipe. ReadComponent assigns each stored key to its field and skips unknown ones.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"baseKioskID", "baristaID", "lotID", "open", "bookValue", "marketValue", "shopPrice", "dayPlaced", "used", "clearness", "coffeBrewed", "coffeTopBrewed", "recipes", "coffeemachineID", "location", "id"})]
	public class ES3Type_Kiosk : ES3ComponentType
	{
		// Left null until the constructor runs; ES3Type_KioskArray reads it to serialize each
		// element.
		public static ES3Type Instance;

		public ES3Type_Kiosk() : base(typeof(Kiosk))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (Kiosk)obj;

			// Every key written here has a matching case in ReadComponent; the pairs must stay in
			// step, or the renamed field is skipped on load.
			writer.WriteProperty("baseKioskID", instance.baseKioskID, ES3Type_int.Instance);
			writer.WriteProperty("baristaID", instance.baristaID, ES3Type_int.Instance);
			writer.WriteProperty("lotID", instance.lotID, ES3Type_int.Instance);
			writer.WriteProperty("open", instance.open, ES3Type_bool.Instance);
			writer.WriteProperty("bookValue", instance.bookValue, ES3Type_int.Instance);
			writer.WriteProperty("marketValue", instance.marketValue, ES3Type_int.Instance);
			writer.WriteProperty("shopPrice", instance.shopPrice, ES3Type_int.Instance);
			writer.WriteProperty("dayPlaced", instance.dayPlaced, ES3Type_int.Instance);
			writer.WriteProperty("used", instance.used, ES3Type_bool.Instance);
			// clearness is the only float field and uses the float serializer, so the field's type
			// and the serializer named here must change together.
			writer.WriteProperty("clearness", instance.clearness, ES3Type_float.Instance);
			writer.WriteProperty("coffeBrewed", instance.coffeBrewed, ES3Type_intArray.Instance);
			// coffeTopBrewed is the only property written with WritePropertyByRef rather than
			// WriteProperty.
			writer.WritePropertyByRef("coffeTopBrewed", instance.coffeTopBrewed);
			// Each Kiosk.KioskRecipe in the list is serialized by whatever ES3Type the library
			// resolves for it, because no serializer is passed.
			writer.WriteProperty("recipes", instance.recipes);
			writer.WriteProperty("coffeemachineID", instance.coffeemachineID, ES3Type_int.Instance);
			// location is written without an explicit serializer and read back as
			// ObjectBehaviour.Locations.
			writer.WriteProperty("location", instance.location);
			writer.WriteProperty("id", instance.id, ES3Type_int.Instance);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (Kiosk)obj;
			// Keys are matched by name regardless of order. Fields whose keys are missing keep the
			// component's current values: if "recipes" is absent, the existing recipes list stays
			// in place.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "baseKioskID":
						instance.baseKioskID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "baristaID":
						instance.baristaID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "lotID":
						instance.lotID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "open":
						instance.open = reader.Read<System.Boolean>(ES3Type_bool.Instance);
						break;
					case "bookValue":
						instance.bookValue = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "marketValue":
						instance.marketValue = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "shopPrice":
						instance.shopPrice = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "dayPlaced":
						instance.dayPlaced = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "used":
						instance.used = reader.Read<System.Boolean>(ES3Type_bool.Instance);
						break;
					case "clearness":
						instance.clearness = reader.Read<System.Single>(ES3Type_float.Instance);
						break;
					case "coffeBrewed":
						instance.coffeBrewed = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "coffeTopBrewed":
						// Read as baseRecipe with no serializer argument, so the library's lookup
						// for that type decides how the stored value is restored.
						instance.coffeTopBrewed = reader.Read<baseRecipe>();
						break;
					case "recipes":
						instance.recipes = reader.Read<System.Collections.Generic.List<Kiosk.KioskRecipe>>();
						break;
					case "coffeemachineID":
						instance.coffeemachineID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "location":
						instance.location = reader.Read<ObjectBehaviour.Locations>();
						break;
					case "id":
						instance.id = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					default:
						// Skipping the unknown value keeps the reader aligned, so later keys still
						// load.
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_KioskArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Reads ES3Type_Kiosk.Instance when constructed, so the element type must be created
		/// first.
		/// </summary>
		public ES3Type_KioskArray() : base(typeof(Kiosk[]), ES3Type_Kiosk.Instance)
		{
			Instance = this;
		}
	}
}
