/*
 * Serializes KioskEquipment.Equipment, a plain object rather than a component, as the single int
 * property baseEquipmentID. When loading, ReadObject creates a new instance and then fills it
 * through the overload that reads into an existing object.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"baseEquipmentID"})]
	public class ES3Type_Equipment : ES3ObjectType
	{
		public static ES3Type Instance;

		public ES3Type_Equipment() : base(typeof(KioskEquipment.Equipment))
		{
			Instance = this;
		}

		protected override void WriteObject(object obj, ES3Writer writer)
		{
			var instance = (KioskEquipment.Equipment)obj;

			writer.WriteProperty("baseEquipmentID", instance.baseEquipmentID, ES3Type_int.Instance);
		}

		protected override void ReadObject<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskEquipment.Equipment)obj;
			// With no "baseEquipmentID" key in the save, the field keeps its value from
			// construction.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "baseEquipmentID":
						instance.baseEquipmentID = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}

		// Creates the object with its parameterless constructor before reading, so every load
		// yields a fresh instance rather than reusing one.
		protected override object ReadObject<T>(ES3Reader reader)
		{
			var instance = new KioskEquipment.Equipment();
			ReadObject<T>(reader, instance);
			return instance;
		}
	}

	public class ES3Type_EquipmentArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Requires ES3Type_Equipment to be constructed first, since its Instance is read here.
		/// </summary>
		public ES3Type_EquipmentArray() : base(typeof(KioskEquipment.Equipment[]), ES3Type_Equipment.Instance)
		{
			Instance = this;
		}
	}
}
