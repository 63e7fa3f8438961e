/*
 * Declares internal contracts: graph lifecycle, scanning and serialization hooks; the pooled path
 * lifecycle with state changes, preparation, stepwise calculation and cleanup; and a hook for
 * upgrading a versioned MonoBehaviour from the Unity thread.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding.Util;
using Pathfinding.Serialization;

namespace Pathfinding {
	public interface IGraphInternals {
		string SerializedEditorSettings { get; set; }

		void OnDestroy();

		void DestroyAllNodes();

		/// <summary>
		/// Returns a sequence of Progress values, so a caller can step through a scan and report
		/// progress as it goes.
		/// </summary>
		IEnumerable<Progress> ScanInternal();

		void SerializeExtraInfo(GraphSerializationContext ctx);

		void DeserializeExtraInfo(GraphSerializationContext ctx);

		void PostDeserialization(GraphSerializationContext ctx);

		void DeserializeSettingsCompatibility(GraphSerializationContext ctx);
	}

	internal interface IPathInternals {
		void AdvanceState(PathState s);
		void OnEnterPool();
		bool Pooled {
			get;
			set;
		}
		void Reset();
		void ReturnPath();
		PathHandler PathHandler {
			get;
		}
		void PrepareBase(PathHandler handler);
		void Prepare();
		void Initialize();
		void Cleanup();
		void CalculateStep(long targetTick);
	}

	public interface IVersionedMonoBehaviourInternal {
		void UpgradeFromUnityThread();
	}
}
