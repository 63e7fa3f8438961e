/*
 * Saves and loads a Company component's id, title, bankruptcyLvl and prevBankruptcyLvl.
 * WriteComponent writes the four keys. ReadComponent fills an existing Company by matching each
 * stored key in a switch; it skips unknown keys and leaves fields with no stored key unchanged.
 */
using UnityEngine;

namespace ES3Types
{
  [ES3Properties(new string[] {"id", "title", "bankruptcyLvl", "prevBankruptcyLvl"})]
  public class ES3Type_Company : ES3ComponentType
  {
    // Assigned by the constructor. ES3Type_CompanyArray reads it when it is built.
    public static ES3Type Instance;

    public ES3Type_Company() : base(typeof (Company))
    {
      ES3Type_Company.Instance = this;
    }

    protected override void WriteComponent(object obj, ES3Writer writer)
    {
      Company company = (Company) obj;
      writer.WriteProperty("id", company.id, ES3Type_int.Instance);
      // title uses the string handler and the other three use the int handler. The read side uses
      // the same pairing for each key.
      writer.WriteProperty("title", company.title, ES3Type_string.Instance);
      writer.WriteProperty("bankruptcyLvl", company.bankruptcyLvl, ES3Type_int.Instance);
      writer.WriteProperty("prevBankruptcyLvl", company.prevBankruptcyLvl, ES3Type_int.Instance);
    }

    protected override void ReadComponent<T>(ES3Reader reader, object obj)
    {
      Company company = (Company) obj;
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "id":
            company.id = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "title":
            company.title = reader.Read<string>(ES3Type_string.Instance);
            continue;
          case "bankruptcyLvl":
            company.bankruptcyLvl = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "prevBankruptcyLvl":
            company.prevBankruptcyLvl = reader.Read<int>(ES3Type_int.Instance);
            continue;
          default:
            // An unknown key's value is skipped so the load goes on.
            reader.Skip();
            continue;
        }
      }
    }
  }
}
