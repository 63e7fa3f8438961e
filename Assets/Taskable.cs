/*
 * Gives a component a public slot for its assigned Task.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Facepunch.Steamworks;

public class Taskable : MonoBehaviour
{
    public Task task;
}
