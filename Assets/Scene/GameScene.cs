using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene: the objects a scene file would hold, with their components and inspector values.
/// Build creates them inactive, fills what the inspector would, then wakes them as loading the
/// scene does. The host and the tests use it alike.
/// </summary>
public static partial class GameScene
{
    static readonly List<GameObject> roots = new List<GameObject>();
    static Transform prefabs;
    static Game game;
    static UIManagerScript ui;
    static Transform canvas;
    static Transform hud;

    /// <summary>Types whose single scene object fills an empty field of that type, as the inspector links them.</summary>
    static readonly Type[] singletons = { typeof(Game), typeof(gametime), typeof(UIManagerScript), typeof(BaseCustomers) };

    // The parts of the scene, one file each.
    static partial void BuildData();
    static partial void BuildClock();
    static partial void BuildFinance();
    static partial void BuildOffice();
    static partial void BuildLots();
    static partial void BuildKiosks();
    static partial void BuildMachines();
    static partial void BuildWorkers();
    static partial void BuildCustomers();
    static partial void BuildMarketing();
    static partial void BuildVisuals();

    public static Game Build()
    {
        Engine.Reset();
        roots.Clear();
        leftEmpty.Clear();
        Engine.ExecutionOrder[typeof(gametime)] = -300;
        Engine.ExecutionOrder[typeof(Game)] = -200;
        Engine.ExecutionOrder[typeof(Company)] = -100;
        prefabs = Root("Prefabs").transform;
        Root("EventSystem").AddComponent<EventSystem>();
        canvas = Ui("Canvas", null).transform;
        ((RectTransform)canvas).sizeDelta = new Vector2(Screen.width, Screen.height);

        BuildGame();
        BuildCompanies();
        BuildData();
        BuildMenu();
        BuildClock();
        BuildFinance();
        BuildOffice();
        BuildLots();
        BuildKiosks();
        BuildMachines();
        BuildWorkers();
        BuildCustomers();
        BuildMarketing();
        BuildVisuals();
        BuildCompetitor();

        foreach (GameObject go in roots.ToArray()) Link(go);
        foreach (GameObject go in roots.ToArray()) Widgets(go);
        foreach (GameObject go in roots) if (go.transform != prefabs) go.SetActive(true);
        return game;
    }

    /// <summary>A root object, inactive until Build ends.</summary>
    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static GameObject Obj(string name, Transform parent)
    {
        if (parent == null) return Root(name);
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A UI object: it has a RectTransform.</summary>
    static GameObject Ui(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component { return Obj(name, parent).AddComponent<T>(); }
    static T AddUi<T>(string name, Transform parent) where T : Component { return Ui(name, parent).AddComponent<T>(); }

    /// <summary>A prefab: an asset outside the scene that Instantiate copies.</summary>
    static GameObject Prefab(string name, bool ui = false) { return ui ? Ui(name, prefabs) : Obj(name, prefabs); }

    /// <summary>A row template: an inactive object outside the rows it is copied into.</summary>
    static T Template<T>(string name, Transform parent) where T : Component
    {
        T c = AddUi<T>(name, parent);
        c.gameObject.SetActive(false);
        return c;
    }

    /// <summary>A panel as UIManagerScript opens and closes it: an Image with its base position.</summary>
    static Image Panel(string name, Transform parent)
    {
        Image img = AddUi<Image>(name, parent);
        img.gameObject.AddComponent<pnlBasePosition>().basePos = new Vector3(-5000, 0, 0);
        img.rectTransform.anchoredPosition = new Vector2(-5000, 0);
        return img;
    }

    /// <summary>A button whose click calls the handler, as a listener set in the scene does.</summary>
    static Button Handler(string name, Transform parent, UnityAction action)
    {
        Button b = Widget<Button>(name, parent);
        b.onClick.AddPersistentListener(action);
        return b;
    }

    /// <summary>A widget as the scene holds it: buttons and toggles carry a label, sliders a fill.</summary>
    static T Widget<T>(string name, Transform parent) where T : Component
    {
        if (typeof(T) == typeof(GameObject)) throw new ArgumentException();
        T w = AddUi<T>(name, parent);
        if (w is Button || w is Toggle) AddUi<Text>("Text", w.transform);
        if (w is Slider s) { s.fillRect = AddUi<Image>("Fill", w.transform).rectTransform; s.maxValue = 1; }
        return w;
    }

    static readonly Type[] widgetTypes = { typeof(Text), typeof(Image), typeof(RawImage), typeof(Button), typeof(Slider), typeof(Toggle),
        typeof(InputField), typeof(TextMesh), typeof(SpriteRenderer), typeof(RectTransform), typeof(ToggleGroup), typeof(CanvasGroup) };

    static bool IsGameType(Type t) { return t.Assembly == typeof(GameScene).Assembly; }

    static IEnumerable<FieldInfo> InspectorFields(Component c)
    {
        for (Type t = c.GetType(); t != null && IsGameType(t); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), true))
                    yield return f;
    }

    static bool Empty(object v) { return v == null || (v is UnityEngine.Object o && !o); }

    /// <summary>Links empty fields of a game type to the component on the object or its parents, or to the scene's single one.</summary>
    static void Link(GameObject root)
    {
        foreach (Component c in root.GetComponentsInChildren<Component>(true))
            foreach (FieldInfo f in InspectorFields(c))
            {
                if (!typeof(Component).IsAssignableFrom(f.FieldType) || !IsGameType(f.FieldType) || !Empty(f.GetValue(c))) continue;
                Component found = null;
                for (Transform t = c.transform; t != null && found == null; t = t.parent)
                    if (t.gameObject != c.gameObject || f.FieldType != c.GetType()) found = t.GetComponent(f.FieldType);
                if (found == null && singletons.Contains(f.FieldType))
                    found = roots.Where(r => r.transform != prefabs).SelectMany(r => r.GetComponentsInChildren(f.FieldType, true)).FirstOrDefault();
                if (found != null) f.SetValue(c, found);
            }
    }

    /// <summary>Widget fields a scene object leaves empty on purpose (Leave).</summary>
    static readonly HashSet<(Component, string)> leftEmpty = new HashSet<(Component, string)>();

    /// <summary>Keeps the named widget fields of the component empty, as a scene object without those widgets.</summary>
    static void Leave(Component c, params string[] fields) { foreach (string f in fields) leftEmpty.Add((c, f)); }

    /// <summary>Gives each empty widget field a child object named after the field, as a scene file holds it.</summary>
    static void Widgets(GameObject root)
    {
        foreach (Component c in root.GetComponentsInChildren<Component>(true))
            foreach (FieldInfo f in InspectorFields(c))
            {
                if (!Empty(f.GetValue(c)) || leftEmpty.Contains((c, f.Name))) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, Ui(f.Name, c.transform));
                else if (widgetTypes.Contains(f.FieldType))
                {
                    if (f.FieldType == typeof(RectTransform)) f.SetValue(c, Ui(f.Name, c.transform).GetComponent<RectTransform>());
                    else f.SetValue(c, typeof(GameScene).GetMethod("Widget", BindingFlags.Static | BindingFlags.NonPublic)
                        .MakeGenericMethod(f.FieldType).Invoke(null, new object[] { f.Name, c.transform }));
                }
            }
    }

    /// <summary>An array of widgets named after the field with their index.</summary>
    static T[] Widgets<T>(string name, Transform parent, int count) where T : Component
    {
        var list = new T[count];
        for (int i = 0; i < count; i++) list[i] = Widget<T>(name + i, parent);
        return list;
    }

    /// <summary>A blank placeholder for missing art.</summary>
    static Sprite Blank(int width = 64, int height = 64)
    {
        var tex = new Texture2D(width, height);
        return Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }
}
