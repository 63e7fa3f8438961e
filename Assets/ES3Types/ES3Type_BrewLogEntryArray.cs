/*
 * Handles BrewLogEntry[], taking ES3Type_BrewLogEntry.Instance at construction as the handler for
 * each element.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_BrewLogEntryArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_BrewLogEntryArray() : base(typeof (BrewLogEntry[]), ES3Type_BrewLogEntry.Instance)
    {
      ES3Type_BrewLogEntryArray.Instance = this;
    }
  }
}
