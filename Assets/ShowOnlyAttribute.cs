/*
 * Empty PropertyAttribute used as a marker; it carries no data.
 */
using UnityEngine;

public class ShowOnlyAttribute : PropertyAttribute 
{ 
}
