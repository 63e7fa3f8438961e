/*
 * Builds the ES2 type table, mapping each supported type to the ES2Type object that reads and
 * writes it, then marks ES2 as initialised. Awake fills the table and Start destroys the host
 * object, since it is not needed after that. ExecuteInEditMode lets this run in the editor as well
 * as in play mode.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary> 
/// Do not use this class. Used internally by ES2.
/// </summary>
[ExecuteInEditMode]
public class ES2Init : MonoBehaviour
{
	public void Awake()
	{
		// Filling the table in Awake has it ready before the Start calls of objects loaded with
		// the same scene.
		Init();
	}

	public void Start()
	{
		// Application.isEditor is also true in play mode inside the editor, so both editor cases
		// take DestroyImmediate. Built players use the deferred Destroy.
		if (Application.isEditor)
			DestroyImmediate(this.gameObject);
		else
			Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Public and static so it can be called without the component. Each call replaces the whole
	/// dictionary, dropping any entries added to it before.
	/// </summary>
	public static void Init()
	{
		ES2TypeManager.types = new Dictionary<Type, ES2Type>();
		
		// Register each supported type and it's corrosponding ES2Type
		ES2TypeManager.types[typeof(Texture2D)] = new ES2_Texture2D();
		// Keys are exact Type objects, and each assignment overwrites any earlier entry for the
		// same key.
		ES2TypeManager.types[typeof(UnityEngine.BoneWeight)] = new ES2_BoneWeight();
		ES2TypeManager.types[typeof(UnityEngine.Bounds)] = new ES2_Bounds();
		ES2TypeManager.types[typeof(UnityEngine.Color)] = new ES2_Color();
		ES2TypeManager.types[typeof(UnityEngine.Color32)] = new ES2_Color32();
		ES2TypeManager.types[typeof(DateTime)] = new ES2_DateTime();
		ES2TypeManager.types[typeof(ES2AutoSaveManager)] = new ES2_ES2AutoSaveManager();
		// A single entry keyed by System.Enum itself, not one entry for each enum type.
		ES2TypeManager.types[typeof(Enum)] = new ES2_Enum();
		ES2TypeManager.types[typeof(UnityEngine.Gradient)] = new ES2_Gradient();
		ES2TypeManager.types[typeof(UnityEngine.GradientAlphaKey)] = new ES2_GradientAlphaKey();
		ES2TypeManager.types[typeof(UnityEngine.GradientColorKey)] = new ES2_GradientColorKey();
		ES2TypeManager.types[typeof(UnityEngine.Material)] = new ES2_Material();
		ES2TypeManager.types[typeof(UnityEngine.Matrix4x4)] = new ES2_Matrix4x4();
		ES2TypeManager.types[typeof(UnityEngine.Mesh)] = new ES2_Mesh();
		ES2TypeManager.types[typeof(UnityEngine.Quaternion)] = new ES2_Quaternion();
		ES2TypeManager.types[typeof(UnityEngine.Rect)] = new ES2_Rect();
		ES2TypeManager.types[typeof(UnityEngine.Sprite)] = new ES2_Sprite();
		ES2TypeManager.types[typeof(UnityEngine.Texture)] = new ES2_Texture();
		ES2TypeManager.types[typeof(UnityEngine.Vector2)] = new ES2_Vector2();
		ES2TypeManager.types[typeof(UnityEngine.Vector3)] = new ES2_Vector3();
		ES2TypeManager.types[typeof(UnityEngine.Vector4)] = new ES2_Vector4();
		// Components such as colliders, renderers and Transform get their own entries alongside
		// the value types.
		ES2TypeManager.types[typeof(UnityEngine.BoxCollider)] = new ES2_BoxCollider();
		ES2TypeManager.types[typeof(UnityEngine.CapsuleCollider)] = new ES2_CapsuleCollider();
		ES2TypeManager.types[typeof(UnityEngine.MeshCollider)] = new ES2_MeshCollider();
		ES2TypeManager.types[typeof(UnityEngine.PolygonCollider2D)] = new ES2_PolygonCollider2D();
		ES2TypeManager.types[typeof(UnityEngine.SkinnedMeshRenderer)] = new ES2_SkinnedMeshRenderer();
		ES2TypeManager.types[typeof(UnityEngine.SphereCollider)] = new ES2_SphereCollider();
		ES2TypeManager.types[typeof(UnityEngine.Transform)] = new ES2_Transform();
		ES2TypeManager.types[typeof(bool)] = new ES2_bool();
		ES2TypeManager.types[typeof(byte)] = new ES2_byte();
		ES2TypeManager.types[typeof(char)] = new ES2_char();
		ES2TypeManager.types[typeof(decimal)] = new ES2_decimal();
		ES2TypeManager.types[typeof(double)] = new ES2_double();
		ES2TypeManager.types[typeof(float)] = new ES2_float();
		ES2TypeManager.types[typeof(int)] = new ES2_int();
		ES2TypeManager.types[typeof(long)] = new ES2_long();
		// object has its own entry next to the concrete primitive types.
		ES2TypeManager.types[typeof(object)] = new ES2_object();
		ES2TypeManager.types[typeof(sbyte)] = new ES2_sbyte();
		ES2TypeManager.types[typeof(short)] = new ES2_short();
		ES2TypeManager.types[typeof(string)] = new ES2_string();
		ES2TypeManager.types[typeof(uint)] = new ES2_uint();
		ES2TypeManager.types[typeof(ulong)] = new ES2_ulong();
		ES2TypeManager.types[typeof(ushort)] = new ES2_ushort();
		// These four entries use ES2UserType classes instead of the ES2_ classes used above.
		ES2TypeManager.types[typeof(UnityEngine.CanvasRenderer)] = new ES2UserType_UnityEngineCanvasRenderer();
		ES2TypeManager.types[typeof(UnityEngine.LineRenderer)] = new ES2UserType_UnityEngineLineRenderer();
		ES2TypeManager.types[typeof(UnityEngine.RectTransform)] = new ES2UserType_UnityEngineRectTransform();
		ES2TypeManager.types[typeof(UnityEngine.UI.Text)] = new ES2UserType_UnityEngineUIText();
		ES2TypeManager.types[typeof(UnityEngine.AudioClip)] = new ES2_AudioClip();
		ES2TypeManager.types[typeof(UnityEngine.GameObject)] = new ES2_GameObject();

		// Set only after every entry is in place, so a true flag means the table built here is
		// complete.
		ES2.initialised = true;
	}
}
