/*
 * Handles CompanyFinance.CashIn[], with ES3Type_CashIn.Instance as the element handler when built.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_CashInArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_CashInArray() : base(typeof (CompanyFinance.CashIn[]), ES3Type_CashIn.Instance)
    {
      ES3Type_CashInArray.Instance = this;
    }
  }
}
