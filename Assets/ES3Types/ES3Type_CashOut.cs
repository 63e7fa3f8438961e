/*
 * Saves and loads CompanyFinance.CashOut through four keys: type, name, value and amountWeek.
 * WriteObject writes all four. ReadObject assigns only the keys found in the data and skips
 * anything else. The parameterless ReadObject builds a new CashOut and fills it the same way.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ES3Types
{
  [ES3Properties(new string[] {"type", "name", "value", "amountWeek"})]
  public class ES3Type_CashOut : ES3ObjectType
  {
    // Assigned by the constructor. ES3Type_CashOutArray reads it when it is constructed, so this
    // handler has to be built first.
    public static ES3Type Instance;

    public ES3Type_CashOut() : base(typeof (CompanyFinance.CashOut))
    {
      ES3Type_CashOut.Instance = this;
    }

    protected override void WriteObject(object obj, ES3Writer writer)
    {
      CompanyFinance.CashOut cashOut = (CompanyFinance.CashOut) obj;
      // The CashOutTypes enum and the List<int> are written with no explicit handler, letting the
      // writer pick one by type.
      writer.WriteProperty("type", cashOut.type);
      writer.WriteProperty("name", cashOut.name, ES3Type_string.Instance);
      writer.WriteProperty("value", cashOut.value);
      writer.WriteProperty("amountWeek", cashOut.amountWeek, ES3Type_int.Instance);
    }

    protected override void ReadObject<T>(ES3Reader reader, object obj)
    {
      CompanyFinance.CashOut cashOut = (CompanyFinance.CashOut) obj;
      // Keys may come in any order. A key absent from the data keeps its field unchanged.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "type":
            cashOut.type = reader.Read<CashOutTypes>();
            continue;
          case "name":
            cashOut.name = reader.Read<string>(ES3Type_string.Instance);
            continue;
          case "value":
            cashOut.value = reader.Read<List<int>>();
            continue;
          case "amountWeek":
            cashOut.amountWeek = reader.Read<int>(ES3Type_int.Instance);
            continue;
          default:
            // Skipping an unknown key's value keeps the reader aligned for the next key.
            reader.Skip();
            continue;
        }
      }
    }

    protected override object ReadObject<T>(ES3Reader reader)
    {
      // Fields with no stored key keep the defaults of new CashOut().
      CompanyFinance.CashOut cashOut = new CompanyFinance.CashOut();
      this.ReadObject<T>(reader, cashOut);
      return cashOut;
    }
  }
}
