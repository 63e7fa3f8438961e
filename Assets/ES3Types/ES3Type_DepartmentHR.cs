/*
 * Saves and loads a DepartmentHR component through Easy Save 3 as ten named properties: nine ints
 * and the int array tierPoints. WriteComponent stores each field under a string key. ReadComponent
 * walks whatever keys the save holds and assigns the matching field, so the keys in both methods
 * and in the ES3Properties list must stay identical. The array type reuses this serializer for
 * each element of DepartmentHR[].
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"workersMood", "workersEnergy", "id", "tier", "researchPoints", "operationPoints", "ticksToResearchPoint", "ticksToOperationPoint", "managerId", "tierPoints"})]
	public class ES3Type_DepartmentHR : ES3ComponentType
	{
		// Assigned in the constructor, so it is null until this type has been constructed; the
		// array type below reads it.
		public static ES3Type Instance;

		public ES3Type_DepartmentHR() : base(typeof(DepartmentHR))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (DepartmentHR)obj;

			// These key strings are what ReadComponent matches on. If one is renamed, older saves
			// still carry the old key, which falls to the default branch and leaves that field
			// unchanged.
			writer.WriteProperty("workersMood", instance.workersMood, ES3Type_int.Instance);
			writer.WriteProperty("workersEnergy", instance.workersEnergy, ES3Type_int.Instance);
			writer.WriteProperty("id", instance.id, ES3Type_int.Instance);
			writer.WriteProperty("tier", instance.tier, ES3Type_int.Instance);
			writer.WriteProperty("researchPoints", instance.researchPoints, ES3Type_int.Instance);
			writer.WriteProperty("operationPoints", instance.operationPoints, ES3Type_int.Instance);
			writer.WriteProperty("ticksToResearchPoint", instance.ticksToResearchPoint, ES3Type_int.Instance);
			writer.WriteProperty("ticksToOperationPoint", instance.ticksToOperationPoint, ES3Type_int.Instance);
			writer.WriteProperty("managerId", instance.managerId, ES3Type_int.Instance);
			// tierPoints is the only array field here, so it uses the int-array serializer rather
			// than the int one used above.
			writer.WriteProperty("tierPoints", instance.tierPoints, ES3Type_intArray.Instance);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (DepartmentHR)obj;
			// Only keys present in the save are visited, in stored order. A field whose key is
			// absent keeps the value the component already had: a save holding just "tier" and
			// "id" changes those two and leaves the other eight as they were.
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
						instance.tierPoints = reader.Read<System.Int32[]>(ES3Type_intArray.Instance);
						break;
					default:
						// The value of an unrecognised key is skipped so that the reader stays
						// aligned on the next key.
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_DepartmentHRArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Reads ES3Type_DepartmentHR.Instance at construction time, so the element type must
		/// already be constructed or the element serializer passed here is null.
		/// </summary>
		public ES3Type_DepartmentHRArray() : base(typeof(DepartmentHR[]), ES3Type_DepartmentHR.Instance)
		{
			Instance = this;
		}
	}
}
