/*
 * Handles CompanyFinance.Asset[], using the ES3Type_Asset.Instance that exists at construction as
 * the element handler.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_AssetArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_AssetArray() : base(typeof (CompanyFinance.Asset[]), ES3Type_Asset.Instance)
    {
      ES3Type_AssetArray.Instance = this;
    }
  }
}
