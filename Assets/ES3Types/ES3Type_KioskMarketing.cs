/*
 * Saves and loads the KioskMarketing component: two public lists, the private advOutdoor list, and
 * nine int arrays of customer counts. Public fields are read and assigned directly. advOutdoor is
 * reached by name through the writer's and reader's private-field calls. Campaign and adv entries
 * inside the lists are handled by their own ES3 types. Unknown keys are skipped so the remaining
 * fields still load.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace ES3Types
{
	[ES3PropertiesAttribute("customerTypes", "campaigns", "advOutdoor", "customersPass", "customersInterest", "customersInLine", "customersBuy", "customersLeaveTime", "customersLeaveX", "customersLeavePrice", "customersLeaveDirt", "customersLeaveLine")]
	public class ES3Type_KioskMarketing : ES3ComponentType
	{
		public static ES3Type Instance = null;

		public ES3Type_KioskMarketing() : base(typeof(KioskMarketing)){ Instance = this; }


		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (KioskMarketing)obj;
			
			
			writer.WriteProperty("customerTypes", instance.customerTypes);
			writer.WriteProperty("campaigns", instance.campaigns);
			// advOutdoor cannot be read directly here, so WritePrivateField looks it up by name on
			// the instance; the string must match the field's actual name.
			writer.WritePrivateField("advOutdoor", instance);
			// All nine customers arrays use the int-array serializer and are stored whole, so each
			// comes back with the length it had when saved.
			writer.WriteProperty("customersPass", instance.customersPass, ES3Type_intArray.Instance);
			writer.WriteProperty("customersInterest", instance.customersInterest, ES3Type_intArray.Instance);
			writer.WriteProperty("customersInLine", instance.customersInLine, ES3Type_intArray.Instance);
			writer.WriteProperty("customersBuy", instance.customersBuy, ES3Type_intArray.Instance);
			writer.WriteProperty("customersLeaveTime", instance.customersLeaveTime, ES3Type_intArray.Instance);
			writer.WriteProperty("customersLeaveX", instance.customersLeaveX, ES3Type_intArray.Instance);
			writer.WriteProperty("customersLeavePrice", instance.customersLeavePrice, ES3Type_intArray.Instance);
			writer.WriteProperty("customersLeaveDirt", instance.customersLeaveDirt, ES3Type_intArray.Instance);
			writer.WriteProperty("customersLeaveLine", instance.customersLeaveLine, ES3Type_intArray.Instance);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskMarketing)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					
					case "customerTypes":
						instance.customerTypes = reader.Read<System.Collections.Generic.List<KioskMarketing.KioskMarketingCustomerType>>();
						break;
					case "campaigns":
						instance.campaigns = reader.Read<System.Collections.Generic.List<KioskMarketing.KioskMarketingCampaign>>();
						break;
					case "advOutdoor":
						// The list is read first and then set on the private field by name,
						// mirroring the write; it is read as a List of KioskMarketingAdv, the same
						// type the writer stored.
						reader.SetPrivateField("advOutdoor", reader.Read<System.Collections.Generic.List<KioskMarketing.KioskMarketingAdv>>(), instance);
						break;
					case "customersPass":
						// Each array read replaces the component's current array instead of
						// copying values into it.
						instance.customersPass = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersInterest":
						instance.customersInterest = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersInLine":
						instance.customersInLine = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersBuy":
						instance.customersBuy = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersLeaveTime":
						instance.customersLeaveTime = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersLeaveX":
						instance.customersLeaveX = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersLeavePrice":
						instance.customersLeavePrice = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersLeaveDirt":
						instance.customersLeaveDirt = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					case "customersLeaveLine":
						instance.customersLeaveLine = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					default:
						// Skipping consumes the unrecognised value so that later keys, including
						// the customers arrays, are still read correctly.
						reader.Skip();
						break;
				}
			}
		}
	}


	public class ES3Type_KioskMarketingArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Relies on ES3Type_KioskMarketing.Instance being set first; if it is not, the element
		/// type given here is null.
		/// </summary>
		public ES3Type_KioskMarketingArray() : base(typeof(KioskMarketing[]), ES3Type_KioskMarketing.Instance)
		{
			Instance = this;
		}
	}
}
