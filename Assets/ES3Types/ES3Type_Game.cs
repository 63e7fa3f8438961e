/*
 * Serializes the Game component's savegames list as its only property. Reading fills an existing
 * Game passed in.
 */
using UnityEngine;
using ES3Internal;

namespace ES3Types
{
	[ES3Properties(new string[]{"savegames"})]
	public class ES3Type_Game : ES3ComponentType
	{
		public static ES3Type Instance;

		public ES3Type_Game() : base(typeof(Game))
		{
			Instance = this;
		}

		protected override void WriteComponent(object obj, ES3Writer writer)
		{
			var instance = (Game)obj;

			// No serializer is given, so Easy Save resolves one for List<Savegame> and its
			// Savegame elements.
			writer.WriteProperty("savegames", instance.savegames);
		}

		protected override void ReadComponent<T>(ES3Reader reader, object obj)
		{
			var instance = (Game)obj;
			foreach(string propertyName in reader.Properties)
			{
				switch(propertyName)
				{
					case "savegames":
						instance.savegames = reader.Read<System.Collections.Generic.List<Savegame>>();
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}
	}

	public class ES3Type_GameArray : ES3ArrayType
	{
		public static ES3Type Instance;

		/// <summary>
		/// Must be constructed after ES3Type_Game, whose Instance it reads.
		/// </summary>
		public ES3Type_GameArray() : base(typeof(Game[]), ES3Type_Game.Instance)
		{
			Instance = this;
		}
	}
}
