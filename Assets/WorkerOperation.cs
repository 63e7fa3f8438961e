/*
 * An Operation whose action maps a Worker to an Action to be run later. It also carries a list of
 * requirements, each pairing a predicate on a Worker with a readable description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorkerOperation : Operation
{

    public delegate Action Act(Worker worker);
    public Act action;

    [Serializable]
    public class Requirement
    {
        public delegate bool Check(Worker worker);
        public string description;
        public Check check;

        public Requirement(Check check, string description)
        {
            this.description = description;
            this.check = check;
        }
    }
    

    /// <summary>
    /// Conditions attached to this operation.
    /// </summary>
    public List<Requirement> enabledRequirements;

    void Start()
    {

    }

    void Update()
    {

    }
}
