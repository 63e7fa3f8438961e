/*
 * Saves and loads CompanyFinance.Asset as four named properties: the type enum, name, the integer
 * list value and amountWeek. WriteObject writes each property under a fixed key. ReadObject walks
 * the keys that are actually in the stored data and assigns each one it knows, so the stored order
 * does not matter.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ES3Types
{
  [ES3Properties(new string[] {"type", "name", "value", "amountWeek"})]
  public class ES3Type_Asset : ES3ObjectType
  {
    // Set by the constructor, so it holds the most recently built handler. ES3Type_AssetArray
    // reads it when that array handler is built.
    public static ES3Type Instance;

    public ES3Type_Asset() : base(typeof (CompanyFinance.Asset))
    {
      ES3Type_Asset.Instance = this;
    }

    protected override void WriteObject(object obj, ES3Writer writer)
    {
      CompanyFinance.Asset asset = (CompanyFinance.Asset) obj;
      // type and value are given no handler, so the writer picks one from the runtime type of each
      // value.
      writer.WriteProperty("type", asset.type);
      writer.WriteProperty("name", asset.name, ES3Type_string.Instance);
      writer.WriteProperty("value", asset.value);
      writer.WriteProperty("amountWeek", asset.amountWeek, ES3Type_int.Instance);
    }

    protected override void ReadObject<T>(ES3Reader reader, object obj)
    {
      CompanyFinance.Asset asset = (CompanyFinance.Asset) obj;
      // Only keys present in the data are assigned. A key missing from the data leaves its field
      // unchanged.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "type":
            asset.type = reader.Read<AssetsTypes>();
            continue;
          case "name":
            asset.name = reader.Read<string>(ES3Type_string.Instance);
            continue;
          case "value":
            asset.value = reader.Read<List<int>>();
            continue;
          case "amountWeek":
            asset.amountWeek = reader.Read<int>(ES3Type_int.Instance);
            continue;
          default:
            // An unrecognised key has its value skipped so the rest of the object still loads.
            reader.Skip();
            continue;
        }
      }
    }

    protected override object ReadObject<T>(ES3Reader reader)
    {
      CompanyFinance.Asset asset = new CompanyFinance.Asset();
      this.ReadObject<T>(reader, asset);
      return asset;
    }
  }
}
