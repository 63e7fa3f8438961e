using UnityEngine;

public class WorkerOperationEducate : WorkerOperation
{

    void Start()
    {
        // The worker gains one skill level-up when the returned Action runs.
        action = delegate (Worker worker)
        {
            return delegate ()
            {
                worker.lvlUps++;
            };
        };
    }

    void Update()
    {
      
    }
}
