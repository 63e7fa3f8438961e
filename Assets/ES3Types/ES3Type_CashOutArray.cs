/*
 * Handles CompanyFinance.CashOut[], reusing ES3Type_CashOut.Instance, read at construction, for
 * every element.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_CashOutArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_CashOutArray() : base(typeof (CompanyFinance.CashOut[]), ES3Type_CashOut.Instance)
    {
      ES3Type_CashOutArray.Instance = this;
    }
  }
}
