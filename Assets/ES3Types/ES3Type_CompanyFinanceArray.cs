/*
 * Handles CompanyFinance[], reading ES3Type_CompanyFinance.Instance at construction as the
 * per-element handler.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_CompanyFinanceArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_CompanyFinanceArray() : base(typeof (CompanyFinance[]), ES3Type_CompanyFinance.Instance)
    {
      ES3Type_CompanyFinanceArray.Instance = this;
    }
  }
}
