// This serializer is made for use with Easy Save 3

using UnityEngine;
using UnityEngine.UI;
using System;

namespace ES3Types
{
/// <summary>
/// Serializer for Worker.
/// </summary>
[ES3PropertiesAttribute(new string[] {"energy", "mood", "exp", "productivity", "brewProductivity", "brewQuality", "serviceProductivity", "learnSpeed", "expKoeff", "level", "lvlUps", "fullname", "performance", "energyRestoreSpeed", "workstyle", "baristaOperation", "assistantOperations", "interviewed", "bargained", "salary", "baristaLvl", "empathyLvl", "engineerLvl", "managerLvl", "recipes", "kioskID", "location", "id"})]
public class ES3Type_Worker : ES3ComponentType
{
	// Set by the constructor. ES3Type_WorkerArray reads it to get its element serializer, so it
	// stays null until an ES3Type_Worker has been constructed.
	public static ES3Type Instance;

	// Registers this serializer for the Worker component type with the base class and publishes
	// itself through Instance.
	public ES3Type_Worker() : base(typeof(Worker))
	{ 
		Instance = this;
	}

	// Writes each saved member as a named property, matching the names listed in
	// ES3PropertiesAttribute. ReadComponent matches on these keys, so renaming a key means older
	// saves no longer fill that member.
	protected override void WriteComponent(object obj, ES3Writer writer)
	{
		var instance = (Worker)obj;
		
		writer.WriteProperty("energy", instance.energy, ES3Type_float.Instance);
		writer.WriteProperty("mood", instance.mood, ES3Type_int.Instance);
		writer.WriteProperty("exp", instance.exp, ES3Type_int.Instance);
		writer.WriteProperty("productivity", instance.productivity, ES3Type_int.Instance);
		writer.WriteProperty("brewProductivity", instance.brewProductivity, ES3Type_int.Instance);
		writer.WriteProperty("brewQuality", instance.brewQuality, ES3Type_int.Instance);
		writer.WriteProperty("serviceProductivity", instance.serviceProductivity, ES3Type_int.Instance);
		writer.WriteProperty("learnSpeed", instance.learnSpeed, ES3Type_int.Instance);
		writer.WriteProperty("expKoeff", instance.expKoeff, ES3Type_float.Instance);
		writer.WriteProperty("level", instance.level, ES3Type_int.Instance);
		writer.WriteProperty("lvlUps", instance.lvlUps, ES3Type_int.Instance);
		writer.WriteProperty("fullname", instance.fullname, ES3Type_string.Instance);
		// performance, salary and the four skill levels are not read as public members here. They
		// go through WritePrivateField, which looks the field up by name on the instance, so the
		// string must match the field name exactly.
		writer.WritePrivateField("performance", instance);
		writer.WriteProperty("energyRestoreSpeed", instance.energyRestoreSpeed, ES3Type_int.Instance);
		// workstyle, baristaOperation, assistantOperations and location are written with no
		// explicit ES3Type, so Easy Save resolves their serializer from the value's type.
		writer.WriteProperty("workstyle", instance.workstyle);
		writer.WriteProperty("baristaOperation", instance.baristaOperation);
		writer.WriteProperty("assistantOperations", instance.assistantOperations);
		writer.WriteProperty("interviewed", instance.interviewed, ES3Type_bool.Instance);
		writer.WriteProperty("bargained", instance.bargained, ES3Type_bool.Instance);
		writer.WritePrivateField("salary", instance);
		writer.WritePrivateField("baristaLvl", instance);
		writer.WritePrivateField("empathyLvl", instance);
		writer.WritePrivateField("engineerLvl", instance);
		writer.WritePrivateField("managerLvl", instance);
		// recipes uses the array serializer from ES3Type_WorkerRecipe.cs, whose element serializer
		// is ES3Type_WorkerRecipe.
		writer.WriteProperty("recipes", instance.recipes, ES3Type_WorkerRecipeArray.Instance);
		writer.WriteProperty("kioskID", instance.kioskID, ES3Type_int.Instance);
		writer.WriteProperty("location", instance.location);
		writer.WriteProperty("id", instance.id, ES3Type_int.Instance);
	}

	// Fills an existing Worker rather than creating one. Properties are matched by key, so their
	// order in the save does not matter. A key absent from the save leaves that member at whatever
	// value the component already holds.
	protected override void ReadComponent<T>(ES3Reader reader, object obj)
	{
		var instance = (Worker)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "energy":
					instance.energy = reader.Read<System.Single>(ES3Type_float.Instance);
					break;
				case "mood":
					instance.mood = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "exp":
					instance.exp = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "productivity":
					instance.productivity = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "brewProductivity":
					instance.brewProductivity = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "brewQuality":
					instance.brewQuality = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "serviceProductivity":
					instance.serviceProductivity = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "learnSpeed":
					instance.learnSpeed = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "expKoeff":
					instance.expKoeff = reader.Read<System.Single>(ES3Type_float.Instance);
					break;
				case "level":
					instance.level = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "lvlUps":
					instance.lvlUps = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "fullname":
					instance.fullname = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "performance":
					// Private members are read with the untyped Read<T>() and assigned by field
					// name through SetPrivateField, mirroring the WritePrivateField calls. The
					// type argument must match the field: float here, int for salary and the skill
					// levels.
					reader.SetPrivateField("performance", reader.Read<System.Single>(), instance);
					break;
				case "energyRestoreSpeed":
					instance.energyRestoreSpeed = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "workstyle":
					instance.workstyle = reader.Read<Worker.Workstyles>();
					break;
				case "baristaOperation":
					instance.baristaOperation = reader.Read<Worker.BaristaOperations>();
					break;
				case "assistantOperations":
					instance.assistantOperations = reader.Read<Worker.AssistantOperations>();
					break;
				case "interviewed":
					instance.interviewed = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "bargained":
					instance.bargained = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				case "salary":
					reader.SetPrivateField("salary", reader.Read<System.Int32>(), instance);
					break;
				case "baristaLvl":
					reader.SetPrivateField("baristaLvl", reader.Read<System.Int32>(), instance);
					break;
				case "empathyLvl":
					reader.SetPrivateField("empathyLvl", reader.Read<System.Int32>(), instance);
					break;
				case "engineerLvl":
					reader.SetPrivateField("engineerLvl", reader.Read<System.Int32>(), instance);
					break;
				case "managerLvl":
					reader.SetPrivateField("managerLvl", reader.Read<System.Int32>(), instance);
					break;
				case "recipes":
					instance.recipes = reader.Read<Worker.WorkerRecipe[]>(ES3Type_WorkerRecipeArray.Instance);
					break;
				case "kioskID":
					instance.kioskID = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "location":
					instance.location = reader.Read<ObjectBehaviour.Locations>();
					break;
				case "id":
					instance.id = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				// Unknown keys, such as members no longer handled here, are skipped. This keeps
				// the reader positioned on the next property, so the rest of the save still loads.
				default:
					reader.Skip();
					break;
			}
		}
	}
}

/// <summary>
/// Serializer for Worker[].
/// </summary>
public class ES3Type_WorkerArray : ES3ArrayType
{
	/// <summary>
	/// Set by the constructor, the same way as ES3Type_Worker.Instance.
	/// </summary>
	public static ES3Type Instance;

	/// <summary>
	/// Reads ES3Type_Worker.Instance when this constructor runs and uses it as the element
	/// serializer, so ES3Type_Worker must be constructed first.
	/// </summary>
	public ES3Type_WorkerArray() : base(typeof(Worker[]), ES3Type_Worker.Instance)
	{
		Instance = this;
	}
}
}
