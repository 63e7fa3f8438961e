/*
 * Serializes KioskMarketingCampaignCustomerContacts, the per-customer records inside a campaign's
 * customerContacts list, as five ints: baseCustomerID, ticksForContact, ticksFromLastContact,
 * contacts and newContacts. Each is written with the int serializer and read back by key in any
 * order, and unknown keys are skipped. A key missing from the save leaves that field at the value
 * already on the object.
 */
using UnityEngine;

namespace ES3Types
{
	[ES3PropertiesAttribute("baseCustomerID", "ticksForContact", "ticksFromLastContact", "contacts", "newContacts")]
	public class ES3Type_KioskMarketingCampaignCustomerContacts : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_KioskMarketingCampaignCustomerContacts() : base(typeof(KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts)){ Instance = this; }


		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts)obj;
			
			
			writer.WriteProperty("baseCustomerID", instance.baseCustomerID, ES3Type_int.Instance);
			writer.WriteProperty("ticksForContact", instance.ticksForContact, ES3Type_int.Instance);
			writer.WriteProperty("ticksFromLastContact", instance.ticksFromLastContact, ES3Type_int.Instance);
			writer.WriteProperty("contacts", instance.contacts, ES3Type_int.Instance);
			// This newContacts belongs to the per-customer record and is stored separately from
			// the campaign's own newContacts key, so the two never overwrite each other.
			writer.WriteProperty("newContacts", instance.newContacts, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts)obj;
			// Keys are matched one by one as they are read, so a repeated key ends with its last
			// value assigned.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "baseCustomerID":
						instance.baseCustomerID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "ticksForContact":
						instance.ticksForContact = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "ticksFromLastContact":
						instance.ticksFromLastContact = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "contacts":
						instance.contacts = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "newContacts":
						instance.newContacts = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					default:
						// Skipping the unrecognised value keeps the reader aligned for the next
						// key.
						reader.Skip();
						break;
				}
			}
		}

		protected override object ReadObject<T>(ES3Reader reader)
		{
			// A new record comes from the parameterless constructor, so a save lacking
			// ticksFromLastContact keeps that constructor's value.
			var instance = new KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}


	public class ES3Type_KioskMarketingCampaignCustomerContactsArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Reads ES3Type_KioskMarketingCampaignCustomerContacts.Instance at construction, so the
		/// element type must be built first.
		/// </summary>
		public ES3Type_KioskMarketingCampaignCustomerContactsArray() : base(typeof(KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts[]), ES3Type_KioskMarketingCampaignCustomerContacts.Instance)
		{
			Instance = this;
		}
	}
}
