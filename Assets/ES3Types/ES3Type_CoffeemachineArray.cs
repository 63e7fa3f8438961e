/*
 * Handles Coffeemachine[], using ES3Type_Coffeemachine.Instance at construction as the handler for
 * each element.
 */
using UnityEngine;

namespace ES3Types
{
  public class ES3Type_CoffeemachineArray : ES3ArrayType
  {
    public static ES3Type Instance;

    public ES3Type_CoffeemachineArray() : base(typeof (Coffeemachine[]), ES3Type_Coffeemachine.Instance)
    {
      ES3Type_CoffeemachineArray.Instance = this;
    }
  }
}
