// Stand-in for Pathfinding.AILerp (A* Pathfinding Project): no graph and no Seeker; the agent
// moves in a straight line to `destination` at `speed` units per second in Update while canMove,
// and calls OnTargetReached once per searched path on arrival (never from inside SearchPath).
using UnityEngine;

namespace Pathfinding
{
    public class AILerp : MonoBehaviour
    {
        public float speed = 3f;
        public bool canMove = true;
        public Vector3 destination { get; set; }
        public bool hasPath { get; private set; }

        Vector3 target;
        bool pendingArrival;

        public virtual void SearchPath()
        {
            target = destination;
            hasPath = true;
            pendingArrival = true;
        }

        public virtual void OnTargetReached() { }

        protected virtual void Update()
        {
            if (!hasPath || !pendingArrival) return;
            Vector3 pos = transform.position;
            if (canMove)
            {
                Vector3 delta = target - pos;
                float dist = delta.magnitude;
                float step = speed * Time.deltaTime;
                transform.position = step >= dist ? target : pos + delta * (step / dist);
            }
            // A path whose remaining distance is about zero arrives even while paused, as in the asset.
            if ((transform.position - target).sqrMagnitude < 1e-6f)
            {
                pendingArrival = false;
                OnTargetReached();
            }
        }
    }
}
