/*
 * Saves and loads a DepartmentMarketing component through Easy Save 3. It uses the same ten keys
 * and serializers as the HR department type: nine ints and the int array tierPoints. Writing emits
 * one property per field. Reading matches each stored key against the switch and fills the
 * component it is handed. The companion array type wraps this serializer for
 * DepartmentMarketing[], which makes construction order matter.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"workersMood", "workersEnergy", "id", "tier", "researchPoints", "operationPoints", "ticksToResearchPoint", "ticksToOperationPoint", "managerId", "tierPoints"})]
	public class ES3Type_DepartmentMarketing : ES3ComponentType
	{
		// Stays null until this type's constructor runs; ES3Type_DepartmentMarketingArray depends
		// on it being set first.
		public static ES3Type Instance;

		public ES3Type_DepartmentMarketing() : base(typeof(DepartmentMarketing))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (DepartmentMarketing)obj;

			// Each key written here must match a case in ReadComponent exactly; a mismatch is not
			// an error, because the value is simply skipped on load.
			writer.WriteProperty("workersMood", instance.workersMood, ES3Type_int.Instance);
			writer.WriteProperty("workersEnergy", instance.workersEnergy, ES3Type_int.Instance);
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
			var instance = (DepartmentMarketing)obj;
			// Key order in the save does not matter, since every key is dispatched by name.
			// Missing keys leave the existing field values in place rather than resetting them to
			// zero.
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "workersMood":
						instance.workersMood = reader.Read<System.Int32>(ES3Type_int.Instance);
						break;
					case "workersEnergy":
						instance.workersEnergy = reader.Read<System.Int32>(ES3Type_int.Instance);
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
						// The stored array replaces the component's tierPoints array as a whole
						// instead of being merged into it.
						instance.tierPoints = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					default:
						// Skipping consumes the unknown value, so a save written with extra fields
						// still loads the known ones after it.
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_DepartmentMarketingArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Takes the element serializer from ES3Type_DepartmentMarketing.Instance when constructed,
		/// so that type has to be created before this one.
		/// </summary>
		public ES3Type_DepartmentMarketingArray() : base(typeof(DepartmentMarketing[]), ES3Type_DepartmentMarketing.Instance)
		{
			Instance = this;
		}
	}
}
