/*
 * Saves and restores a CompanyFinance component under the ES3 save system, writing its loan
 * amount, int series, operations list and record arrays under fixed keys. Loading walks the keys
 * found in the file and sets only the matching fields. The record arrays are handed to their own
 * array types, which pass each element to an element type such as ES3Type_CashIn. The constructor
 * publishes Instance, and ES3Type_CompanyFinanceArray reads that field in its own constructor, so
 * this type must be built first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ES3Types
{
  /// <summary>
  /// Key list. Names such as "expences" must stay spelled as they are, because the key is what
  /// matches saved data.
  /// </summary>
  [ES3Properties(new string[] {"currentLoan", "cashIn", "cashOut", "cashFlow", "cash", "cashInWeek", "cashOutWeek", "cashFlowWeek", "profitsWeek", "expencesWeek", "netWeek", "operations", "cashIns", "cashOuts", "assets", "assetsTotal", "liabilities", "liabilitiesTotal", "expences", "expencesTotal", "profits", "profitsTotal", "netTotal"})]
  public class ES3Type_CompanyFinance : ES3ComponentType
  {
    // Set by the constructor and used by ES3Type_CompanyFinanceArray.
    public static ES3Type Instance;

    // Registers CompanyFinance as the handled component type in the base constructor; Instance is
    // assigned only after that call returns.
    public ES3Type_CompanyFinance() : base(typeof (CompanyFinance))
    {
      ES3Type_CompanyFinance.Instance = this;
    }

    // The List<int> series carry no explicit ES3 type, while the record arrays use their own array
    // types so each element goes through its own field-by-field writer.
    protected override void WriteComponent(object obj, ES3Writer writer)
    {
      CompanyFinance companyFinance = (CompanyFinance) obj;
      // currentLoan is the only single value here. It is written with an explicit int type, and
      // the read side must keep using ES3Type_int for it.
      writer.WriteProperty("currentLoan", companyFinance.currentLoan, ES3Type_int.Instance);
      writer.WriteProperty("cashIn", companyFinance.cashIn);
      writer.WriteProperty("cashOut", companyFinance.cashOut);
      writer.WriteProperty("cashFlow", companyFinance.cashFlow);
      writer.WriteProperty("cash", companyFinance.cash);
      writer.WriteProperty("cashInWeek", companyFinance.cashInWeek);
      writer.WriteProperty("cashOutWeek", companyFinance.cashOutWeek);
      writer.WriteProperty("cashFlowWeek", companyFinance.cashFlowWeek);
      writer.WriteProperty("profitsWeek", companyFinance.profitsWeek);
      writer.WriteProperty("expencesWeek", companyFinance.expencesWeek);
      writer.WriteProperty("netWeek", companyFinance.netWeek);
      writer.WriteProperty("operations", companyFinance.operations);
      // The CashIn, CashOut and Asset array types must be built before this runs, or null types
      // are passed here.
      writer.WriteProperty("cashIns", companyFinance.cashIns, ES3Type_CashInArray.Instance);
      writer.WriteProperty("cashOuts", companyFinance.cashOuts, ES3Type_CashOutArray.Instance);
      writer.WriteProperty("assets", companyFinance.assets, ES3Type_AssetArray.Instance);
      // Each total series is written right after its record array. The write order follows the key
      // list, but loading does not depend on that order.
      writer.WriteProperty("assetsTotal", companyFinance.assetsTotal);
      // Liabilities, expences and profits follow the same pattern as cashIns: the static Instance
      // of the array type is read at call time and passed as the serializer. The read side must
      // pass the same array type, or the element layout will not match.
      writer.WriteProperty("liabilities", companyFinance.liabilities, ES3Type_LiabilityArray.Instance);
      writer.WriteProperty("liabilitiesTotal", companyFinance.liabilitiesTotal);
      writer.WriteProperty("expences", companyFinance.expences, ES3Type_ExpenceArray.Instance);
      writer.WriteProperty("expencesTotal", companyFinance.expencesTotal);
      writer.WriteProperty("profits", companyFinance.profits, ES3Type_ProfitArray.Instance);
      writer.WriteProperty("profitsTotal", companyFinance.profitsTotal);
      writer.WriteProperty("netTotal", companyFinance.netTotal);
    }

    // Replaces each list and array whole with what was read, instead of merging into the current
    // contents. Absent keys keep their current values.
    protected override void ReadComponent<T>(ES3Reader reader, object obj)
    {
      CompanyFinance companyFinance = (CompanyFinance) obj;
      // Each case must consume exactly one value before continue; otherwise the next key would be
      // read from inside that value.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          // For example, a file holding the keys "currentLoan", "oldKey" and "cash" sets
          // currentLoan, skips oldKey, and replaces the cash list, while every other field keeps
          // its value.
          case "currentLoan":
            companyFinance.currentLoan = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "cashIn":
            companyFinance.cashIn = reader.Read<List<int>>();
            continue;
          case "cashOut":
            companyFinance.cashOut = reader.Read<List<int>>();
            continue;
          case "cashFlow":
            companyFinance.cashFlow = reader.Read<List<int>>();
            continue;
          case "cash":
            companyFinance.cash = reader.Read<List<int>>();
            continue;
          case "cashInWeek":
            companyFinance.cashInWeek = reader.Read<List<int>>();
            continue;
          case "cashOutWeek":
            companyFinance.cashOutWeek = reader.Read<List<int>>();
            continue;
          case "cashFlowWeek":
            companyFinance.cashFlowWeek = reader.Read<List<int>>();
            continue;
          case "profitsWeek":
            companyFinance.profitsWeek = reader.Read<List<int>>();
            continue;
          case "expencesWeek":
            companyFinance.expencesWeek = reader.Read<List<int>>();
            continue;
          case "netWeek":
            companyFinance.netWeek = reader.Read<List<int>>();
            continue;
          case "operations":
            // operations is a list of strings, unlike the other series, which hold ints.
            companyFinance.operations = reader.Read<List<string>>();
            continue;
          case "cashIns":
            // Elements pass through ES3Type_CashIn, whose reader starts each one from a new
            // CashIn. An element missing a key therefore gets the CashIn default for it, not the
            // value from the array that was here before.
            companyFinance.cashIns = reader.Read<CompanyFinance.CashIn[]>(ES3Type_CashInArray.Instance);
            continue;
          case "cashOuts":
            companyFinance.cashOuts = reader.Read<CompanyFinance.CashOut[]>(ES3Type_CashOutArray.Instance);
            continue;
          case "assets":
            // Asset elements are built the same way, each from a new Asset filled by
            // ES3Type_Asset.
            companyFinance.assets = reader.Read<CompanyFinance.Asset[]>(ES3Type_AssetArray.Instance);
            continue;
          case "assetsTotal":
            companyFinance.assetsTotal = reader.Read<List<int>>();
            continue;
          case "liabilities":
            companyFinance.liabilities = reader.Read<CompanyFinance.Liability[]>(ES3Type_LiabilityArray.Instance);
            continue;
          case "liabilitiesTotal":
            companyFinance.liabilitiesTotal = reader.Read<List<int>>();
            continue;
          case "expences":
            companyFinance.expences = reader.Read<CompanyFinance.Expence[]>(ES3Type_ExpenceArray.Instance);
            continue;
          case "expencesTotal":
            companyFinance.expencesTotal = reader.Read<List<int>>();
            continue;
          case "profits":
            companyFinance.profits = reader.Read<CompanyFinance.Profit[]>(ES3Type_ProfitArray.Instance);
            continue;
          case "profitsTotal":
            companyFinance.profitsTotal = reader.Read<List<int>>();
            continue;
          case "netTotal":
            companyFinance.netTotal = reader.Read<List<int>>();
            continue;
          // Skipping unknown keys keeps the reader aligned.
          default:
            // A key that was renamed in the code but not in existing saves lands here, so its
            // stored value is dropped and the field keeps its current value.
            reader.Skip();
            continue;
        }
      }
    }
  }
}
