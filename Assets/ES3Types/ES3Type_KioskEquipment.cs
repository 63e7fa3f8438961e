/*
 * Serializes a KioskEquipment component as one property, all, a list of KioskEquipment.Equipment.
 * Each element is handled by the Equipment serializer that the library resolves.
 */
using UnityEngine;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"all"})]
	public class ES3Type_KioskEquipment : ES3ComponentType
	{
		public static ES3Type Instance;

		public ES3Type_KioskEquipment() : base(typeof(KioskEquipment))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (KioskEquipment)obj;

			// No serializer is passed; Easy Save picks one for List<KioskEquipment.Equipment>.
			writer.WriteProperty("all", instance.all);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (KioskEquipment)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "all":
						// The loaded list replaces all as a whole; a save lacking "all" leaves the
						// current list untouched.
						instance.all = reader.Read<System.Collections.Generic.List<KioskEquipment.Equipment>>();
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_KioskEquipmentArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Depends on ES3Type_KioskEquipment having been constructed.
		/// </summary>
		public ES3Type_KioskEquipmentArray() : base(typeof(KioskEquipment[]), ES3Type_KioskEquipment.Instance)
		{
			Instance = this;
		}
	}
}
