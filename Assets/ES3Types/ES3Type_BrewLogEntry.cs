/*
 * Saves and loads a BrewLogEntry. Four linked objects (kiosk, customer, barista, recipe) are
 * written by reference, followed by fourteen int fields and one bool. WriteObject writes every
 * field under a fixed key. ReadObject loops over the keys present in the stored data and routes
 * each one to its field through a switch. The parameterless ReadObject builds a fresh entry and
 * hands it to that loop. The key strings in the attribute, the writer and the switch must stay
 * identical, since a mismatched key falls to the default branch and its value is dropped on load.
 */
using System;
using UnityEngine;

namespace ES3Types
{
  /// <summary>
  /// Lists the nineteen keys that WriteObject writes, in the same order.
  /// </summary>
  [ES3Properties(new string[] {"kiosk", "customer", "barista", "recipe", "price", "priceDiff", "drinkPrice", "snackPrice", "total", "clearness", "service", "taste", "clearnessEffect", "serviceEffect", "tasteEffect", "satisfaction", "opinion", "time", "marketingLogged"})]
  public class ES3Type_BrewLogEntry : ES3ObjectType
  {
    // Assigned in the constructor. ES3Type_BrewLogEntryArray reads it when it is constructed, so
    // it must be set before that happens.
    public static ES3Type Instance;

    public ES3Type_BrewLogEntry() : base(typeof (BrewLogEntry))
    {
      ES3Type_BrewLogEntry.Instance = this;
    }

    protected override void WriteObject(object obj, ES3Writer writer)
    {
      BrewLogEntry brewLogEntry = (BrewLogEntry) obj;
      // These four are written as references to the linked objects rather than as copies of their
      // fields.
      writer.WritePropertyByRef("kiosk", brewLogEntry.kiosk);
      writer.WritePropertyByRef("customer", brewLogEntry.customer);
      writer.WritePropertyByRef("barista", brewLogEntry.barista);
      writer.WritePropertyByRef("recipe", brewLogEntry.recipe);
      // Each int field names the int handler directly instead of leaving the writer to choose one
      // from the value.
      writer.WriteProperty("price", brewLogEntry.price, ES3Type_int.Instance);
      writer.WriteProperty("priceDiff", brewLogEntry.priceDiff, ES3Type_int.Instance);
      writer.WriteProperty("drinkPrice", brewLogEntry.drinkPrice, ES3Type_int.Instance);
      writer.WriteProperty("snackPrice", brewLogEntry.snackPrice, ES3Type_int.Instance);
      writer.WriteProperty("total", brewLogEntry.total, ES3Type_int.Instance);
      writer.WriteProperty("clearness", brewLogEntry.clearness, ES3Type_int.Instance);
      writer.WriteProperty("service", brewLogEntry.service, ES3Type_int.Instance);
      writer.WriteProperty("taste", brewLogEntry.taste, ES3Type_int.Instance);
      writer.WriteProperty("clearnessEffect", brewLogEntry.clearnessEffect, ES3Type_int.Instance);
      writer.WriteProperty("serviceEffect", brewLogEntry.serviceEffect, ES3Type_int.Instance);
      writer.WriteProperty("tasteEffect", brewLogEntry.tasteEffect, ES3Type_int.Instance);
      writer.WriteProperty("satisfaction", brewLogEntry.satisfaction, ES3Type_int.Instance);
      writer.WriteProperty("opinion", brewLogEntry.opinion, ES3Type_int.Instance);
      writer.WriteProperty("time", brewLogEntry.time, ES3Type_int.Instance);
      writer.WriteProperty("marketingLogged", brewLogEntry.marketingLogged, ES3Type_bool.Instance);
    }

    protected override void ReadObject<T>(ES3Reader reader, object obj)
    {
      BrewLogEntry brewLogEntry = (BrewLogEntry) obj;
      // If the stored data holds price=120 and total=150, only those two cases run. Every other
      // field keeps the value it had before the call.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "kiosk":
            brewLogEntry.kiosk = reader.Read<Kiosk>(ES3Type_Kiosk.Instance);
            continue;
          case "customer":
            // customer and recipe are read without an explicit handler, so the reader resolves one
            // from baseCustomer and baseRecipe.
            brewLogEntry.customer = reader.Read<baseCustomer>();
            continue;
          case "barista":
            brewLogEntry.barista = reader.Read<Worker>(ES3Type_Worker.Instance);
            continue;
          case "recipe":
            brewLogEntry.recipe = reader.Read<baseRecipe>();
            continue;
          case "price":
            brewLogEntry.price = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "priceDiff":
            brewLogEntry.priceDiff = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "drinkPrice":
            brewLogEntry.drinkPrice = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "snackPrice":
            brewLogEntry.snackPrice = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "total":
            brewLogEntry.total = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "clearness":
            brewLogEntry.clearness = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "service":
            brewLogEntry.service = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "taste":
            brewLogEntry.taste = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "clearnessEffect":
            brewLogEntry.clearnessEffect = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "serviceEffect":
            brewLogEntry.serviceEffect = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "tasteEffect":
            brewLogEntry.tasteEffect = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "satisfaction":
            brewLogEntry.satisfaction = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "opinion":
            brewLogEntry.opinion = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "time":
            brewLogEntry.time = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "marketingLogged":
            brewLogEntry.marketingLogged = reader.Read<bool>(ES3Type_bool.Instance);
            continue;
          default:
            // Skipping the value of an unknown key lets the loop continue with the next key
            // instead of stopping the load.
            reader.Skip();
            continue;
        }
      }
    }

    protected override object ReadObject<T>(ES3Reader reader)
    {
      // Fields absent from the stored data keep the values a new BrewLogEntry starts with.
      BrewLogEntry brewLogEntry = new BrewLogEntry();
      this.ReadObject<T>(reader, brewLogEntry);
      return brewLogEntry;
    }
  }
}
