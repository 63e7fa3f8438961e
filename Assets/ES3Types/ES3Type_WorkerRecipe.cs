// This serializer is made for use with Easy Save 3

using UnityEngine;
using UnityEngine.UI;
using System;

namespace ES3Types
{
/// <summary>
/// Serializer for Worker.WorkerRecipe.
/// </summary>
[ES3PropertiesAttribute(new string[] {"baseRecipeID", "brewed", "qualityBonus", "speedBonus", "quality", "level", "canBeBrewed"})]
public class ES3Type_WorkerRecipe : ES3ObjectType
{
	public static ES3Type Instance;

	public ES3Type_WorkerRecipe() : base(typeof(Worker.WorkerRecipe))
	{ 
		Instance = this;
	}

	// Writes the seven recipe fields. The tasteBonus field is stored under the key qualityBonus,
	// and ReadObject maps that key back to tasteBonus. Both methods and the attribute list must
	// keep the same key for existing saves to load.
	protected override void WriteObject(object obj, ES3Writer writer)
	{
		var instance = (Worker.WorkerRecipe)obj;
		
		writer.WriteProperty("baseRecipeID", instance.baseRecipeID, ES3Type_int.Instance);
		writer.WriteProperty("brewed", instance.brewed, ES3Type_int.Instance);
		writer.WriteProperty("qualityBonus", instance.tasteBonus, ES3Type_int.Instance);
		writer.WriteProperty("speedBonus", instance.speedBonus, ES3Type_int.Instance);
		writer.WriteProperty("quality", instance.quality, ES3Type_int.Instance);
		writer.WriteProperty("level", instance.level, ES3Type_int.Instance);
		writer.WriteProperty("canBeBrewed", instance.canBeBrewed, ES3Type_bool.Instance);
	}

	// Fills a given WorkerRecipe by key, in any order. Keys not in the switch are skipped, and
	// members missing from the save keep their current values.
	protected override void ReadObject<T>(ES3Reader reader, object obj)
	{
		var instance = (Worker.WorkerRecipe)obj;
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "baseRecipeID":
					instance.baseRecipeID = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "brewed":
					instance.brewed = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "qualityBonus":
					instance.tasteBonus = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "speedBonus":
					instance.speedBonus = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "quality":
					instance.quality = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "level":
					instance.level = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "canBeBrewed":
					instance.canBeBrewed = reader.Read<System.Boolean>(ES3Type_bool.Instance);
					break;
				default:
					reader.Skip();
					break;
			}
		}
	}

	// Builds a new WorkerRecipe with its parameterless constructor and fills it through the
	// overload above, for reads where no target object is supplied.
	protected override object ReadObject<T>(ES3Reader reader)
	{
		var instance = new Worker.WorkerRecipe();
		ReadObject<T>(reader, instance);
		return instance;
	}
}

/// <summary>
/// Serializer for Worker.WorkerRecipe[].
/// </summary>
public class ES3Type_WorkerRecipeArray : ES3ArrayType
{
	public static ES3Type Instance;

	/// <summary>
	/// Takes ES3Type_WorkerRecipe.Instance as its element serializer at construction, so that type
	/// must be created first. ES3Type_Worker uses this array type for its recipes member.
	/// </summary>
	public ES3Type_WorkerRecipeArray() : base(typeof(Worker.WorkerRecipe[]), ES3Type_WorkerRecipe.Instance)
	{
		Instance = this;
	}
}
}
