// Helpers the host uses to lay out scenes and prefabs: objects, components, colliders, blank clips and art.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the GameObjects that the host's scenes and prefabs are made of, through a small chainable
/// API. Make creates an object, parents it and resets its local transform, and the extension
/// methods add components or change state and then return the object so calls can be chained. Add
/// is the shared path: colliders, labels and effects all go through it, and its optional setter
/// configures each new component before it is returned.
/// </summary>
public static class Build
{
    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        // Position is set after parenting so that x, y and z are local to the parent; scale and
        // rotation are then reset, so every new object starts at unit scale with no rotation.
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }

    /// <summary>A UI object with a Text showing the given words.</summary>
    public static GameObject Label(string name, GameObject parent = null, string text = "", string tag = null)
    {
        var go = Make(name, parent, tag: tag, ui: true);
        go.Add<Text>(t => t.text = text);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component, new()
    {
        // The setter runs on the new component before it is returned, so callers can configure it
        // inline. With no setter, the component is returned as added.
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static GameObject Box(this GameObject go, float sx, float sy, float sz, float cy = 0, bool trigger = false)
    {
        // cy lifts only the box's centre, so a box of height h with cy equal to h/2 has its bottom
        // at the pivot. For example, a height of 1.4 with cy 0.7 spans 0 to 1.4.
        go.Add<BoxCollider>(b => { b.size = new Vector3(sx, sy, sz); b.center = new Vector3(0, cy, 0); b.isTrigger = trigger; });
        return go;
    }

    public static GameObject Scaled(this GameObject go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
        return go;
    }

    public static GameObject Inactive(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>A blank effect that removes itself after a second.</summary>
    public static GameObject Effect(string name) => Engine.Prefab(Make(name).Add<DestroyCube>().gameObject);
}
