/*
 * Saves and restores a Savegame component's summary fields for Easy Save 3. These are file and id
 * strings, the title and date text, the week and day, counts of lots, kiosks, coffee machines and
 * employees, cash, profit, the scenario name and the game version. Each field is written as a
 * plain int or string under its key. ReadComponent assigns matching keys back into an existing
 * Savegame and skips unknown ones. No reader that constructs a new Savegame is defined here, and
 * ES3Type_SavegameArray needs ES3Type_Savegame.Instance to be created first.
 */
using UnityEngine;
using System;
using ES3Internal;

namespace ES3Types
{
[ES3PropertiesAttribute("filenamename", "id", "title", "date", "week", "day", "lots", "kiosks", "coffeemachines", "employees", "cash", "profit", "scenarioName", "gameVersion")]
public class ES3Type_Savegame : ES3ComponentType
{
	public static ES3Type Instance;

	public ES3Type_Savegame() : base(typeof(global::Savegame)){ Instance = this; }

	protected override void WriteComponent(object obj, ES3Writer writer)
	{
		var instance = (global::Savegame)obj;
		
	
			// The key "filenamename" must appear identically here, in the attribute and in
			// ReadComponent; otherwise values saved under it stop loading.
			writer.WriteProperty("filenamename", instance.filenamename, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("id", instance.id, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("title", instance.title, ES3Type_string.Instance);
	
		
		
	
			// date is stored as a string, so this serializer does no date parsing or formatting.
			writer.WriteProperty("date", instance.date, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("week", instance.week, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("day", instance.day, ES3Type_int.Instance);
	
		
		
	
			// lots, kiosks, coffeemachines and employees are each stored as a single int count,
			// not as the objects themselves.
			writer.WriteProperty("lots", instance.lots, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("kiosks", instance.kiosks, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("coffeemachines", instance.coffeemachines, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("employees", instance.employees, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("cash", instance.cash, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("profit", instance.profit, ES3Type_int.Instance);
	
		
		
	
			writer.WriteProperty("scenarioName", instance.scenarioName, ES3Type_string.Instance);
	
		
		
	
			writer.WriteProperty("gameVersion", instance.gameVersion, ES3Type_string.Instance);
	
		
		
	}

	protected override void ReadComponent<T>(ES3Reader reader, object obj)
	{
		var instance = (global::Savegame)obj;
		// Keys come in stored order, and any absent key leaves that field untouched; for example,
		// data with only "cash" and "profit" changes just those two.
		foreach(string propertyName in reader.Properties)
		{
			switch(propertyName)
			{
				
				case "filenamename":
					instance.filenamename = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "id":
					instance.id = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "title":
					instance.title = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "date":
					instance.date = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "week":
					instance.week = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "day":
					instance.day = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "lots":
					instance.lots = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "kiosks":
					instance.kiosks = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "coffeemachines":
					instance.coffeemachines = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "employees":
					instance.employees = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "cash":
					instance.cash = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "profit":
					instance.profit = reader.Read<System.Int32>(ES3Type_int.Instance);
					break;
				case "scenarioName":
					instance.scenarioName = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				case "gameVersion":
					instance.gameVersion = reader.Read<System.String>(ES3Type_string.Instance);
					break;
				default:
					// Skipping unknown keys lets the remaining summary fields still load.
					reader.Skip();
					break;
			}
		}
	}
}

public class ES3Type_SavegameArray : ES3ArrayType
{
	public static ES3Type Instance;

	public ES3Type_SavegameArray() : base(typeof(global::Savegame[]), ES3Type_Savegame.Instance)
	{
		Instance = this;
	}
}
}
