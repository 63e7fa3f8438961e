/*
 * Saves and loads a DepartmentProduction component through Easy Save 3 as eleven named properties.
 * Three ints, brewSpeed, brewQuality and kioskDirt, come first, followed by the same eight keys
 * the HR and marketing types use. The last of these, tierPoints, is an int array. ReadComponent
 * dispatches each stored key to its field and skips anything else. The array type reuses this
 * serializer per element.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"brewSpeed", "brewQuality", "kioskDirt", "id", "tier", "researchPoints", "operationPoints", "ticksToResearchPoint", "ticksToOperationPoint", "managerId", "tierPoints"})]
	public class ES3Type_DepartmentProduction : ES3ComponentType
	{
		// Set only by the constructor; the array serializer for DepartmentProduction[] reads it,
		// so it must be non-null before that type is built.
		public static ES3Type Instance;

		public ES3Type_DepartmentProduction() : base(typeof(DepartmentProduction))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (DepartmentProduction)obj;

			// The three fields specific to this department are written before the shared ones.
			// Writing order only affects layout in the file, because reading goes by key name.
			writer.WriteProperty("brewSpeed", instance.brewSpeed, ES3Type_int.Instance);
			writer.WriteProperty("brewQuality", instance.brewQuality, ES3Type_int.Instance);
			writer.WriteProperty("kioskDirt", instance.kioskDirt, ES3Type_int.Instance);
			writer.WriteProperty("id", instance.id, ES3Type_int.Instance);
			writer.WriteProperty("tier", instance.tier, ES3Type_int.Instance);
			writer.WriteProperty("researchPoints", instance.researchPoints, ES3Type_int.Instance);
			writer.WriteProperty("operationPoints", instance.operationPoints, ES3Type_int.Instance);
			writer.WriteProperty("ticksToResearchPoint", instance.ticksToResearchPoint, ES3Type_int.Instance);
			writer.WriteProperty("ticksToOperationPoint", instance.ticksToOperationPoint, ES3Type_int.Instance);
			writer.WriteProperty("managerId", instance.managerId, ES3Type_int.Instance);
			writer.WriteProperty("tierPoints", instance.tierPoints, ES3Type_intArray.Instance);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (DepartmentProduction)obj;
			// Each iteration handles one stored key. A save made before one of these keys existed
			// leaves that field at the component's current value: with "kioskDirt" absent,
			// kioskDirt is not touched while the other ten are restored.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "brewSpeed":
						instance.brewSpeed = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "brewQuality":
						instance.brewQuality = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "kioskDirt":
						instance.kioskDirt = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "id":
						instance.id = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "tier":
						instance.tier = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "researchPoints":
						instance.researchPoints = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "operationPoints":
						instance.operationPoints = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "ticksToResearchPoint":
						instance.ticksToResearchPoint = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "ticksToOperationPoint":
						instance.ticksToOperationPoint = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "managerId":
						instance.managerId = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "tierPoints":
						// tierPoints is read with the int-array serializer, matching how
						// WriteComponent stored it; reading it with the int serializer would not
						// line up with the stored form.
						instance.tierPoints = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					default:
						// Consuming the unrecognised value keeps the reader positioned on the next
						// key, so later known keys still load.
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_DepartmentProductionArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Builds on ES3Type_DepartmentProduction.Instance at construction, so this depends on the
		/// element type being constructed earlier.
		/// </summary>
		public ES3Type_DepartmentProductionArray() : base(typeof(DepartmentProduction[]), ES3Type_DepartmentProduction.Instance)
		{
			Instance = this;
		}
	}
}
