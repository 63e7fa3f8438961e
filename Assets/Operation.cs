using UnityEngine;

/// <summary>
/// Base of the operations on kiosks, coffee machines and workers; the name is the object name.
/// A department, when set, must have a manager and reach departmentTier to enable the operation.
/// </summary>
public class Operation : MonoBehaviour
{
    public string description;
    public bool shopOnly;
    public bool isConfirmation;
    public bool isAsset;
    public int basePrice;
    public int basePoints;
    public Department department;
    public int departmentTier;
}
