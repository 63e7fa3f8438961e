/*
 * Saves and loads the KioskIngredients component by storing its all list under the key
 * kioskIngredients and reading it back as a List of KioskIngredient, whose elements go through the
 * KioskIngredient serializer.
 */
using UnityEngine;
using System.Collections.Generic;
namespace ES3Types
{
	[ES3PropertiesAttribute("kioskIngredients")]
	public class ES3Type_KioskIngredients : ES3ComponentType
	{
		public static ES3Type Instance = null;

		public ES3Type_KioskIngredients() : base(typeof(KioskIngredients)){ Instance = this; }


		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (KioskIngredients)obj;
			
			
			// The saved key differs from the field name, so all can be renamed here freely, but
			// changing the key string means saves that lack it are skipped.
			writer.WriteProperty("kioskIngredients", instance.all);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskIngredients)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "kioskIngredients":
						instance.all = reader.Read<System.Collections.Generic.List<KioskIngredients.KioskIngredient>>();
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}
	}


	public class ES3Type_KioskIngredientsArray : ES3ArrayType
	{
		public static ES3Type Instance;

		public ES3Type_KioskIngredientsArray() : base(typeof(KioskIngredients[]), ES3Type_KioskIngredients.Instance)
		{
			Instance = this;
		}
	}
}
