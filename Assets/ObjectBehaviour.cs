/*
 * Base component for game objects, holding a location, an optional task and an id, with virtual
 * operation queries that subclasses may override.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectBehaviour : MonoBehaviour
{
    public enum Locations
    { shop, usable, street, kiosk, office, outsource, sold }
    public Locations location = Locations.shop;

    public Task task;

    public int id;
    //UI
    protected UIManagerScript og;
    //Game
    public Company company;
    protected Game game;

    /// <summary>
    /// Public so callers such as Lots can run it directly right after instantiating and loading an
    /// object.
    /// </summary>
    public void Start()
    {
        game = Game.gameGlobal;
    }

    void Update()
    {

    }

    /// <summary>
    /// Each operation query returns 999 unless a subclass overrides it.
    /// </summary>
    public virtual int getOperationTime(Doer doer, Operation operation)
    {
        return 999;
    }

    public virtual int getOperationPrice(Doer doer, Operation operation)
    {
        return 999;
    }

    public virtual int getOperationAssets(Operation operation)
    {
        return 999;
    }

    public virtual int getOperationPoints(Doer doer, Operation operation)
    {
        return 999;
    }

    public virtual int getOperationChance(Doer doer, Operation operation)
    {
        return 999;
    }
}
