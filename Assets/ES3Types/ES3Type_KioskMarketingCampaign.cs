/*
 * Serializes KioskMarketing.KioskMarketingCampaign objects: seven scalar settings and counters
 * plus a nested customerContacts list. Writing stores each field under its key. Reading matches
 * keys by name into an existing campaign or a newly constructed one, and skips unknown keys. The
 * nested list's entries go through the customer contacts serializer, so a campaign is saved and
 * restored together with its per-customer contact records.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ES3Types
{
	[ES3PropertiesAttribute("channelID", "budgetDay", "duration", "active", "daysActive", "totalContacts", "newContacts", "customerContacts")]
	public class ES3Type_KioskMarketingCampaign : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskMarketingCampaign() : base(typeof(KioskMarketing.KioskMarketingCampaign)){ Instance = this; }


		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskMarketing.KioskMarketingCampaign)obj;
			
			
			writer.WriteProperty("channelID", instance.channelID, ES3Type_int.Instance);
			writer.WriteProperty("budgetDay", instance.budgetDay, ES3Type_int.Instance);
			writer.WriteProperty("duration", instance.duration, ES3Type_int.Instance);
			// active is the only bool here; the other scalars all use the int serializer.
			writer.WriteProperty("active", instance.active, ES3Type_bool.Instance);
			writer.WriteProperty("daysActive", instance.daysActive, ES3Type_int.Instance);
			writer.WriteProperty("totalContacts", instance.totalContacts, ES3Type_int.Instance);
			writer.WriteProperty("newContacts", instance.newContacts, ES3Type_int.Instance);
			// The nested list is passed without a serializer, so ES3 resolves one from the value
			// itself.
			writer.WriteProperty("customerContacts", instance.customerContacts);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskMarketing.KioskMarketingCampaign)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "channelID":
						instance.channelID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "budgetDay":
						instance.budgetDay = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "duration":
						instance.duration = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "active":
						instance.active = reader.Read<System.Boolean>(ES3Type_bool.Instance);
						break;
					case "daysActive":
						instance.daysActive = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "totalContacts":
						instance.totalContacts = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "newContacts":
						instance.newContacts = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "customerContacts":
						// Read back as a List of KioskMarketingCampaignCustomerContacts, replacing
						// any list the campaign already held.
						instance.customerContacts = reader.Read<System.Collections.Generic.List<KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts>>();
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}

		protected override object ReadObject<T>(ES3Reader reader)
		{
			// A new campaign starts from its parameterless constructor, so fields absent from the
			// save, such as daysActive, keep their constructed values.
			var instance = new KioskMarketing.KioskMarketingCampaign();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}


	public class ES3Type_KioskMarketingCampaignArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Uses ES3Type_KioskMarketingCampaign.Instance, which must already exist when this array
		/// type is built.
		/// </summary>
		public ES3Type_KioskMarketingCampaignArray() : base(typeof(KioskMarketing.KioskMarketingCampaign[]), ES3Type_KioskMarketingCampaign.Instance)
		{
			Instance = this;
		}
	}
}
