/*
 * Handles Company[], with ES3Type_Company.Instance taken at construction as the element handler.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_CompanyArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_CompanyArray() : base(typeof (Company[]), ES3Type_Company.Instance)
    {
      ES3Type_CompanyArray.Instance = this;
    }
  }
}
