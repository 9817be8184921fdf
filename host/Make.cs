using System;
using UnityEngine;
using UnityEngine.UI;

// Builds scene objects as a Unity scene holds them: a named object under a parent, with its
// components. Used by the start's scenes and by the tests' fixture scenes.
public static class Make
{
    public static GameObject Object(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Engine.Prefab(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        Text t = Object(name, parent, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    public static Button Button(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Object(name, parent, typeof(Image), typeof(Button));
        foreach (Type t in components) go.AddComponent(t);
        return go.GetComponent<Button>();
    }

    // Explicit navigation, each button to the next, in the order given.
    public static void Column(params Button[] buttons)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            Navigation nav = buttons[i].navigation;
            nav.mode = Navigation.Mode.Explicit;
            nav.selectOnUp = i > 0 ? buttons[i - 1] : null;
            nav.selectOnDown = i < buttons.Length - 1 ? buttons[i + 1] : null;
            buttons[i].navigation = nav;
        }
    }

    public static AudioClip Clip(string name) { return new AudioClip(name); }
}
