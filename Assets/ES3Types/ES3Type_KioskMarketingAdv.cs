/*
 * Serializes KioskMarketing.KioskMarketingAdv, whose one saved value is the int advID; these
 * entries make up the private advOutdoor list that the marketing serializer saves.
 */
using UnityEngine;

namespace ES3Types
{
	[ES3PropertiesAttribute("advID")]
	public class ES3Type_KioskMarketingAdv : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskMarketingAdv() : base(typeof(KioskMarketing.KioskMarketingAdv)){ Instance = this; }


		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskMarketing.KioskMarketingAdv)obj;
			
			
			writer.WriteProperty("advID", instance.advID, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskMarketing.KioskMarketingAdv)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "advID":
						// An advID key present in the save overwrites the existing value; any
						// other key is skipped.
						instance.advID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}

		protected override object ReadObject<T>(ES3Reader reader)
		{
			// A new adv comes from the parameterless constructor, so a save without advID leaves
			// the constructor's value in place.
			var instance = new KioskMarketing.KioskMarketingAdv();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}


	public class ES3Type_KioskMarketingAdvArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Needs ES3Type_KioskMarketingAdv.Instance set beforehand, or null is passed as the
		/// element type.
		/// </summary>
		public ES3Type_KioskMarketingAdvArray() : base(typeof(KioskMarketing.KioskMarketingAdv[]), ES3Type_KioskMarketingAdv.Instance)
		{
			Instance = this;
		}
	}
}
