/*
 * Declares pathfinding contracts: graphs that can be updated over an area, raycast, placed by a
 * transform or hold a navmesh; per-path rules for which nodes may be crossed and at what cost; and
 * path modifiers with an order and apply and preprocess steps. Only signatures appear here, so all
 * behaviour comes from the implementing types.
 */
using System;
using Pathfinding.Serialization;

namespace Pathfinding {
	public interface IUpdatableGraph {
		void UpdateArea(GraphUpdateObject o);

		void UpdateAreaInit(GraphUpdateObject o);

		void UpdateAreaPost(GraphUpdateObject o);

		GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o);
	}

	public interface ITraversalProvider {
		bool CanTraverse(Path path, GraphNode node);

		uint GetTraversalCost(Path path, GraphNode node);
	}

	/// <summary>
	/// Four Linecast overloads, each adding one parameter to the previous one: a node hint, then an
	/// out hit record, then a list of nodes.
	/// </summary>
	public interface IRaycastableGraph {
		bool Linecast(UnityEngine.Vector3 start, UnityEngine.Vector3 end);

		bool Linecast(UnityEngine.Vector3 start, UnityEngine.Vector3 end, GraphNode hint);

		bool Linecast(UnityEngine.Vector3 start, UnityEngine.Vector3 end, GraphNode hint, out GraphHitInfo hit);

		bool Linecast(UnityEngine.Vector3 start, UnityEngine.Vector3 end, GraphNode hint, out GraphHitInfo hit, System.Collections.Generic.List<GraphNode> trace);
	}

	public interface ITransformedGraph {
		Pathfinding.Util.GraphTransform transform {
			get;
		}
	}

	/// <summary>
	/// Inherits the transform property and GetNodes, so an implementer provides both together with
	/// the vertex and tile lookups declared here.
	/// </summary>
	public interface INavmeshHolder : ITransformedGraph, INavmesh {
		Int3 GetVertex(int i);

		Int3 GetVertexInGraphSpace(int i);

		int GetVertexArrayIndex(int index);

		void GetTileCoordinates(int tileIndex, out int x, out int z);
	}

	public interface INavmesh {
		void GetNodes(System.Action<GraphNode> del);
	}

	public interface IPathModifier {
		int Order {
			get;
		}

		void Apply(Path path);
		void PreProcess(Path path);
	}
}
