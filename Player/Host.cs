using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host: does the engine's part for a player. It builds the scene, runs frames and passes on
/// keys, clicks, typing and pointer events; Show prints what the screen shows under a path.
/// </summary>
public static class Host
{
    /// <summary>Sets the culture, the data paths and the seed, then builds the scene.</summary>
    public static Game Start(string saveDir, int seed)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
        Application.persistentDataPath = Path.GetFullPath(saveDir);
        Directory.CreateDirectory(Application.persistentDataPath);
        UnityEngine.Random.InitState(seed);
        return GameScene.Build();
    }

    /// <summary>An active object by its scene path; "name[2]" picks the third active child of that name, "[2]" the third active child.</summary>
    public static GameObject Find(string path)
    {
        Engine.StartPending();
        GameObject go = path.Contains("[") ? null : GameObject.Find(path);
        if (go == null && path.Contains("["))
        {
            string[] parts = path.Trim('/').Split('/');
            Transform t = Pick(Engine.Roots().Select(r => r.transform), parts[0]);
            for (int i = 1; i < parts.Length && t != null; i++) t = Pick(t.Cast<Transform>(), parts[i]);
            go = t == null ? null : t.gameObject;
        }
        if (go == null) throw new ArgumentException("nothing active at " + path);
        return go;
    }

    static Transform Pick(IEnumerable<Transform> candidates, string part)
    {
        int index = 0, open = part.IndexOf('[');
        if (open >= 0) { index = int.Parse(part.Substring(open + 1, part.Length - open - 2)); part = part.Substring(0, open); }
        return candidates.Where(c => (part == "" || c.name == part) && c.gameObject.activeInHierarchy).Skip(index).FirstOrDefault();
    }

    static PointerEventData Pointer(GameObject go, bool right = false)
    {
        return new PointerEventData(EventSystem.current)
        {
            button = right ? PointerEventData.InputButton.Right : PointerEventData.InputButton.Left,
            pointerId = right ? -2 : -1,
            pointerEnter = go,
        };
    }

    static void Send<T>(GameObject go, Action<T> call)
    {
        foreach (T handler in go.GetComponents<T>()) call(handler);
        Engine.EndFrame();
    }

    /// <summary>A Button's onClick, a Toggle, a pointer-click handler, or OnMouseDown of a world object with an enabled collider.</summary>
    public static void Click(string path)
    {
        GameObject go = Find(path);
        if (go.GetComponents<IPointerClickHandler>().Length > 0) Send<IPointerClickHandler>(go, h => h.OnPointerClick(Pointer(go)));
        else if (go.GetComponents<Collider2D>().Any(c => c.enabled) || go.GetComponents<Collider>().Any(c => c.enabled)) { go.SendMessage("OnMouseDown"); Engine.EndFrame(); }
        else throw new ArgumentException("nothing to click at " + path);
    }

    public static void RightClick(string path) { GameObject go = Find(path); Send<IPointerClickHandler>(go, h => h.OnPointerClick(Pointer(go, true))); }
    public static void Down(string path) { GameObject go = Find(path); Send<IPointerDownHandler>(go, h => h.OnPointerDown(Pointer(go))); }

    public static void Hover(string path)
    {
        GameObject go = Find(path);
        Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(Pointer(go)));
        go.SendMessage("OnMouseEnter");
    }

    public static void Leave(string path)
    {
        GameObject go = Find(path);
        Send<IPointerExitHandler>(go, h => h.OnPointerExit(Pointer(go)));
        go.SendMessage("OnMouseExit");
    }

    /// <summary>Drags FROM onto TO: begin drag, drag, drop on the target, end drag.</summary>
    public static void Drag(string from, string to)
    {
        GameObject source = Find(from), target = Find(to);
        PointerEventData e = Pointer(source);
        e.pointerDrag = source;
        Send<IPointerDownHandler>(source, h => h.OnPointerDown(e));
        Send<IBeginDragHandler>(source, h => h.OnBeginDrag(e));
        Send<IDragHandler>(source, h => h.OnDrag(e));
        e.pointerEnter = target;
        Send<IDropHandler>(target, h => h.OnDrop(e));
        Send<IEndDragHandler>(source, h => h.OnEndDrag(e));
    }

    /// <summary>Types into an InputField and ends the edit.</summary>
    public static void Type(string path, string text)
    {
        InputField field = Find(path).GetComponent<InputField>();
        field.text = text;
        field.onEndEdit.Invoke(text);
        Engine.EndFrame();
    }

    /// <summary>A Slider's value or a Toggle's isOn.</summary>
    public static void Set(string path, string value)
    {
        GameObject go = Find(path);
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null) toggle.isOn = bool.Parse(value);
        else go.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
        Engine.EndFrame();
    }

    /// <summary>What the screen shows under the path: active texts, inputs, sliders, toggles and disabled buttons.</summary>
    public static string Show(string path)
    {
        GameObject root = Find(path);
        var sb = new StringBuilder();
        foreach (Component c in root.GetComponentsInChildren<Component>())
        {
            string line = null;
            if (c is Text t && t.enabled && t.text != "" && t.GetComponentInParent<InputField>() == null) line = t.text.Replace("\r\n", " / ").Replace("\n", " / ");
            else if (c is InputField f) line = "[" + f.text + "]";
            else if (c is Slider s) line = "slider " + s.value.ToString(CultureInfo.InvariantCulture) + " (" + s.minValue + ".." + s.maxValue + ")";
            else if (c is Toggle g) line = "toggle " + (g.isOn ? "on" : "off") + (g.interactable ? "" : " (disabled)");
            else if (c is Button b && !b.interactable) line = "(disabled)";
            else if (c is TextMesh m && m.text != "") line = m.text;
            if (line != null) sb.AppendLine(PathOf(c.transform, root.transform) + ": " + line);
        }
        return sb.ToString();
    }

    /// <summary>The names of the objects below the path, indented; inactive ones marked.</summary>
    public static string Tree(string path, int depth = 3)
    {
        var sb = new StringBuilder();
        TreeOf(Find(path).transform, 0, depth, sb);
        return sb.ToString();
    }

    static void TreeOf(Transform t, int level, int depth, StringBuilder sb)
    {
        sb.AppendLine(new string(' ', level * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
        if (level < depth) foreach (Transform child in t) TreeOf(child, level + 1, depth, sb);
    }

    static string PathOf(Transform t, Transform root)
    {
        var names = new List<string>();
        for (; t != null && t != root; t = t.parent) names.Add(t.name);
        names.Add(root.name);
        names.Reverse();
        return string.Join("/", names);
    }
}
