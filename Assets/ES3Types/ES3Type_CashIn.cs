/*
 * Saves and loads CompanyFinance.CashIn using the keys type, name, value and amountWeek. The write
 * side fixes the key names. The read side loops over whichever of those keys the data holds and
 * sets the matching field.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ES3Types
{
  [ES3Properties(new string[] {"type", "name", "value", "amountWeek"})]
  public class ES3Type_CashIn : ES3ObjectType
  {
    // Set when the handler is constructed. ES3Type_CashInArray reads it when it is built, so this
    // handler must exist first.
    public static ES3Type Instance;

    public ES3Type_CashIn() : base(typeof (CompanyFinance.CashIn))
    {
      ES3Type_CashIn.Instance = this;
    }

    protected override void WriteObject(object obj, ES3Writer writer)
    {
      CompanyFinance.CashIn cashIn = (CompanyFinance.CashIn) obj;
      // No handler is given for the CashInTypes enum or the List<int>, so the writer chooses one
      // from each value's type.
      writer.WriteProperty("type", cashIn.type);
      writer.WriteProperty("name", cashIn.name, ES3Type_string.Instance);
      writer.WriteProperty("value", cashIn.value);
      writer.WriteProperty("amountWeek", cashIn.amountWeek, ES3Type_int.Instance);
    }

    protected override void ReadObject<T>(ES3Reader reader, object obj)
    {
      CompanyFinance.CashIn cashIn = (CompanyFinance.CashIn) obj;
      // Fields whose key does not appear in the stored data are left untouched.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "type":
            cashIn.type = reader.Read<CashInTypes>();
            continue;
          case "name":
            cashIn.name = reader.Read<string>(ES3Type_string.Instance);
            continue;
          case "value":
            cashIn.value = reader.Read<List<int>>();
            continue;
          case "amountWeek":
            cashIn.amountWeek = reader.Read<int>(ES3Type_int.Instance);
            continue;
          default:
            // A key not handled above has its value skipped, and the next key is read.
            reader.Skip();
            continue;
        }
      }
    }

    protected override object ReadObject<T>(ES3Reader reader)
    {
      // Starts from a new CashIn, so any key missing from the data leaves that field at the
      // constructor's value.
      CompanyFinance.CashIn cashIn = new CompanyFinance.CashIn();
      this.ReadObject<T>(reader, cashIn);
      return cashIn;
    }
  }
}
