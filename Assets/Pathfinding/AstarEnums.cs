/*
 * Enumerations for the pathfinding code: heuristic choice, heuristic optimization mode, collider
 * shape, graph debug coloring and graph update threading.
 */
using System;
using Pathfinding.Util;

namespace Pathfinding {
	public enum Heuristic {
		Manhattan,

		DiagonalManhattan,

		Euclidean,

		None
	}

	public enum HeuristicOptimizationMode {
		None,

		Random,

		RandomSpreadOut,

		Custom
	}

	public enum ColliderType {
		Sphere,
		Capsule,
		Ray
	}

	public enum GraphDebugMode {
		SolidColor,

		G,

		H,

		F,

		Penalty,

		Areas,

		Tags,

		HierarchicalNode,
	}

	public enum GraphUpdateThreading {
		UnityThread = 0,

		SeparateThread = 1,

		UnityInit = 2,

		UnityPost = 4,

		/// <summary>
		/// The value 3 is the sum of SeparateThread (1) and UnityInit (2).
		/// </summary>
		SeparateAndUnityInit = 3
	}
}
