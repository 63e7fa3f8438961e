/*
 * On start, sends this object's NavMeshAgent once toward the goal's position.
 */
using UnityEngine;
using UnityEngine.AI;

public class nav : MonoBehaviour
{

    public Transform goal;
    // Use this for initialization
    void Start()
    {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        agent.destination = goal.position;

    }


}
