using System.Collections.Generic;
using UnityEngine;
using System;

public class KioskOperation : Operation
{
    /// <summary>
    /// Given a kiosk, returns the action to run later; nothing happens until the returned Action is
    /// called.
    /// </summary>
    public Act action;
    public delegate Action Act(Kiosk kiosk);

    [System.Serializable]
    public class Requirement {
        public string description;
        public Check check;
        public delegate bool Check(Kiosk kiosk);

        public Requirement(Check check, string description) {
            this.description = description;
            this.check = check;
        }
    }

    /// <summary>
    /// Filled by subclasses in their Start; stays empty until those run.
    /// </summary>
    public List<Requirement> enabledRequirements;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
