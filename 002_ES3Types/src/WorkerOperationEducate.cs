using UnityEngine;

/// <summary>
/// Assigns no action, so action keeps whatever value it already has.
/// </summary>
public class WorkerOperationEducate : WorkerOperation
{

    void Start()
    {
       
    }

    void Update()
    {
      
    }
}
