/*
 * On Start, assigns an action whose returned Action sets the given worker's mood to 10.
 */
using UnityEngine;

public class WorkerOperationMotivate : WorkerOperation
{
    static Act mt;

    void Start()
    {
        action = delegate (Worker worker)
        {
            return delegate ()
            {
                worker.mood = 10;
            };
        };
    }

    void Update()
    {

    }
}
