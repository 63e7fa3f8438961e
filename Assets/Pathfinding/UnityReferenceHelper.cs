using UnityEngine;
using UnityEngine.SceneManagement;
using Pathfinding.Util;

namespace Pathfinding{
	/** Simple Reference Helper which gives an object a unique identifier that persists across scene loading.
	 * If the identifier is empty, or another reference helper in the scene already uses it, a new one is created.
	 * You only need to add this component to objects which actually need to persist between scenes. */
	[UnityEngine.HelpURL("http://arongranberg.com/astar/docs/class_pathfinding_1_1_unity_reference_helper.php")]
	[ExecuteInEditMode]
	public class UnityReferenceHelper : MonoBehaviour {
		
		/** Unique Identifier for a reference */
		[HideInInspector]
		[SerializeField]
		private string guid;
		
		/** Get Unique Identifier for a reference */
		public string GetGUID ()  {
                return guid;
		}

		/// <summary>
		/// With ExecuteInEditMode this also runs in the editor, so a duplicated object that carries
		/// the same serialized guid gets a fresh one when it loads.
		/// </summary>
		public void Awake () {
			Reset();
		}

		/** Sets a new unique identifier to this object */
		public void Reset () {
            if (string.IsNullOrEmpty(guid))
            {
                guid = Guid.NewGuid().ToString();
                Debug.Log("Created new GUID - " + guid);
            }
            else {
				//Search every active reference helper in the scene
				var helpers = FindObjectsOfType(typeof(UnityReferenceHelper)) as UnityReferenceHelper[];
				foreach (UnityReferenceHelper helper in helpers) {
					// Only active helpers are searched. After a clash the new id is kept without
					// being checked again.
					if (helper != this && guid == helper.guid) {
						//Duplicate found
						guid = Guid.NewGuid().ToString();
                    Debug.Log("Created new GUID - " + guid);
						return;
					}
				}
			}
		}
	}
}
