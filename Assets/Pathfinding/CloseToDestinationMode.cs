/*
 * Two modes for behaviour close to a destination: stop there, or continue to the exact point.
 */
using UnityEngine;

namespace Pathfinding {
	public enum CloseToDestinationMode {
		Stop,
		ContinueToExactDestination
	}
}
