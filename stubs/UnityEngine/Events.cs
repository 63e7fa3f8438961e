// Part of the plain stand-in of the Unity engine: UnityEngine.Events (UnityAction, UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Listeners added at run time (AddListener) are not serialized data: as in Unity a copy made by
    /// Instantiate starts without them. Persistent listeners stand for those a scene file holds: the
    /// scene code adds them with AddPersistentListener; Instantiate copies them, pointing a listener
    /// whose target is inside the cloned hierarchy at the clone. Persistent ones run first.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] List<Delegate> calls;
        List<Delegate> m_PersistentCalls = new List<Delegate>();

        List<Delegate> Calls => calls ??= new List<Delegate>();

        protected void AddCall(Delegate call) { if (call != null) Calls.Add(call); }

        protected void AddPersistentCall(Delegate call) { if (call != null) (m_PersistentCalls ??= new List<Delegate>()).Add(call); }

        /// <summary>Removes the run-time listeners; persistent ones stay, as in Unity.</summary>
        public void RemoveAllListeners() { calls?.Clear(); }

        /// <summary>A copy of the listeners, so a listener may add or remove listeners while the event runs.</summary>
        protected List<Delegate> Snapshot()
        {
            var all = new List<Delegate>();
            if (m_PersistentCalls != null) all.AddRange(m_PersistentCalls);
            if (calls != null) all.AddRange(calls);
            return all;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void AddPersistentListener(UnityAction call) => AddPersistentCall(call);

        public void Invoke()
        {
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void AddPersistentListener(UnityAction<T0> call) => AddPersistentCall(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
