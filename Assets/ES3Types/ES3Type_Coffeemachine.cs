/*
 * Saves and loads the state of a Coffeemachine component. This covers prices and per-cup costs,
 * wear and condition, counters and timers, several enum settings, its location, a task held by
 * reference, and its id. As a component handler it never creates a Coffeemachine. ReadComponent
 * fills one the caller supplies by walking the stored keys and matching each one in a switch. The
 * key strings in the attribute, WriteComponent and the switch must match exactly, or a value is
 * written but skipped on load.
 */
using System;
using UnityEngine;

namespace ES3Types
{
  /// <summary>
  /// The twenty-seven keys WriteComponent writes, listed in the same order.
  /// </summary>
  [ES3Properties(new string[] {"baseCoffeemachineID", "marketValue", "shopPrice", "oneCupCost", "oneCupWear", "used", "condition", "productivity", "qualityEffect", "totalWearSpeed", "investigated", "leftCupsAmount", "timer", "state", "operation", "ergonomic", "breakChance", "lastService", "wearSpeed", "kioskID", "brewed", "lastUpdateTick", "baseWearSpeed", "oldMarketValue", "location", "task", "id"})]
  public class ES3Type_Coffeemachine : ES3ComponentType
  {
    // Set when the handler is constructed. ES3Type_CoffeemachineArray reads it when it is built.
    public static ES3Type Instance;

    public ES3Type_Coffeemachine() : base(typeof (Coffeemachine))
    {
      ES3Type_Coffeemachine.Instance = this;
    }

    protected override void WriteComponent(object obj, ES3Writer writer)
    {
      Coffeemachine coffeemachine = (Coffeemachine) obj;
      writer.WriteProperty("baseCoffeemachineID", coffeemachine.baseCoffeemachineID, ES3Type_int.Instance);
      writer.WriteProperty("marketValue", coffeemachine.marketValue, ES3Type_int.Instance);
      writer.WriteProperty("shopPrice", coffeemachine.shopPrice, ES3Type_int.Instance);
      writer.WriteProperty("oneCupCost", coffeemachine.oneCupCost, ES3Type_int.Instance);
      writer.WriteProperty("oneCupWear", coffeemachine.oneCupWear, ES3Type_int.Instance);
      // used and investigated are bools and go through the bool handler on both sides.
      writer.WriteProperty("used", coffeemachine.used, ES3Type_bool.Instance);
      writer.WriteProperty("condition", coffeemachine.condition, ES3Type_int.Instance);
      writer.WriteProperty("productivity", coffeemachine.productivity, ES3Type_int.Instance);
      writer.WriteProperty("qualityEffect", coffeemachine.qualityEffect, ES3Type_int.Instance);
      // totalWearSpeed, leftCupsAmount and baseWearSpeed are floats. Each uses the float handler
      // here and in ReadComponent, and the handler for a key must agree on both sides.
      writer.WriteProperty("totalWearSpeed", coffeemachine.totalWearSpeed, ES3Type_float.Instance);
      writer.WriteProperty("investigated", coffeemachine.investigated, ES3Type_bool.Instance);
      writer.WriteProperty("leftCupsAmount", coffeemachine.leftCupsAmount, ES3Type_float.Instance);
      writer.WriteProperty("timer", coffeemachine.timer, ES3Type_int.Instance);
      // state, operation, ergonomic, breakChance and wearSpeed are enums given no handler, so the
      // writer picks one from each value's type.
      writer.WriteProperty("state", coffeemachine.state);
      writer.WriteProperty("operation", coffeemachine.operation);
      writer.WriteProperty("ergonomic", coffeemachine.ergonomic);
      writer.WriteProperty("breakChance", coffeemachine.breakChance);
      writer.WriteProperty("lastService", coffeemachine.lastService, ES3Type_int.Instance);
      writer.WriteProperty("wearSpeed", coffeemachine.wearSpeed);
      writer.WriteProperty("kioskID", coffeemachine.kioskID, ES3Type_int.Instance);
      writer.WriteProperty("brewed", coffeemachine.brewed, ES3Type_int.Instance);
      writer.WriteProperty("lastUpdateTick", coffeemachine.lastUpdateTick, ES3Type_int.Instance);
      writer.WriteProperty("baseWearSpeed", coffeemachine.baseWearSpeed, ES3Type_float.Instance);
      writer.WriteProperty("oldMarketValue", coffeemachine.oldMarketValue, ES3Type_int.Instance);
      // location is an ObjectBehaviour.Locations enum, also written without an explicit handler.
      writer.WriteProperty("location", coffeemachine.location);
      // task is written as a reference to the Task object rather than as its contents.
      writer.WritePropertyByRef("task", coffeemachine.task);
      writer.WriteProperty("id", coffeemachine.id, ES3Type_int.Instance);
    }

    protected override void ReadComponent<T>(ES3Reader reader, object obj)
    {
      Coffeemachine coffeemachine = (Coffeemachine) obj;
      // If the data holds condition=80 and timer=5, only those two cases run. Every other field of
      // the supplied component keeps its current value, since nothing here resets it.
      foreach (string property in reader.Properties)
      {
        switch (property)
        {
          case "baseCoffeemachineID":
            coffeemachine.baseCoffeemachineID = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "marketValue":
            coffeemachine.marketValue = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "shopPrice":
            coffeemachine.shopPrice = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "oneCupCost":
            coffeemachine.oneCupCost = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "oneCupWear":
            coffeemachine.oneCupWear = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "used":
            coffeemachine.used = reader.Read<bool>(ES3Type_bool.Instance);
            continue;
          case "condition":
            coffeemachine.condition = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "productivity":
            coffeemachine.productivity = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "qualityEffect":
            coffeemachine.qualityEffect = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "totalWearSpeed":
            coffeemachine.totalWearSpeed = reader.Read<float>(ES3Type_float.Instance);
            continue;
          case "investigated":
            coffeemachine.investigated = reader.Read<bool>(ES3Type_bool.Instance);
            continue;
          case "leftCupsAmount":
            coffeemachine.leftCupsAmount = reader.Read<float>(ES3Type_float.Instance);
            continue;
          case "timer":
            coffeemachine.timer = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "state":
            // The nested enum types are read without a handler, so the reader resolves one from
            // each type.
            coffeemachine.state = reader.Read<Coffeemachine.States>();
            continue;
          case "operation":
            coffeemachine.operation = reader.Read<Coffeemachine.Operations>();
            continue;
          case "ergonomic":
            coffeemachine.ergonomic = reader.Read<Coffeemachine.ergonomicTypes>();
            continue;
          case "breakChance":
            coffeemachine.breakChance = reader.Read<Coffeemachine.breakChances>();
            continue;
          case "lastService":
            coffeemachine.lastService = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "wearSpeed":
            coffeemachine.wearSpeed = reader.Read<Coffeemachine.WearSpeeds>();
            continue;
          case "kioskID":
            coffeemachine.kioskID = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "brewed":
            coffeemachine.brewed = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "lastUpdateTick":
            coffeemachine.lastUpdateTick = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "baseWearSpeed":
            coffeemachine.baseWearSpeed = reader.Read<float>(ES3Type_float.Instance);
            continue;
          case "oldMarketValue":
            coffeemachine.oldMarketValue = reader.Read<int>(ES3Type_int.Instance);
            continue;
          case "location":
            coffeemachine.location = reader.Read<ObjectBehaviour.Locations>();
            continue;
          case "task":
            // Task is read with no explicit handler, leaving the reader to choose one for that
            // type.
            coffeemachine.task = reader.Read<Task>();
            continue;
          case "id":
            coffeemachine.id = reader.Read<int>(ES3Type_int.Instance);
            continue;
          default:
            // Values under keys the switch does not know are skipped, so the remaining keys still
            // load.
            reader.Skip();
            continue;
        }
      }
    }
  }
}
