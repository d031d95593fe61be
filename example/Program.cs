using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for one script: builds the scene, sets the inspector fields, calls Start,
/// then prints the scene.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Play(args);
        foreach(GameObject gameObject in GameObject.scene)
        {
            Renderer renderer = gameObject.GetComponent<Renderer>();
            Console.WriteLine("{0} {1} {2}", gameObject.name, gameObject.transform.position, renderer == null ? "" : renderer.material.color.ToString());
        }
        Console.WriteLine("camera {0} orthographicSize {1}", Camera.main.transform.position, Camera.main.orthographicSize);
    }

    /// <summary>
    /// Empties the scene and builds it anew: a main camera, a blank cube prefab and one GameObject with
    /// the component named by args[0]. The component's cubePrefab is the prefab, and each other field
    /// is set from a name=value argument, as the inspector would. Then its Start is called.
    /// </summary>
    public static MonoBehaviour Play(params string[] args)
    {
        GameObject.scene.Clear();
        GameObject prefab = new GameObject("Cube");
        prefab.AddComponent(typeof(Renderer));
        // A prefab is an asset, not part of the scene.
        GameObject.scene.Remove(prefab);
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent(typeof(Camera));

        Type type = typeof(PathMaker).Assembly.GetType(args[0]);
        MonoBehaviour script = (MonoBehaviour)new GameObject(args[0]).AddComponent(type);
        FieldInfo cubePrefab = type.GetField("cubePrefab");
        if(cubePrefab != null)
            cubePrefab.SetValue(script, prefab);
        for(int i = 1; i < args.Length; i++)
        {
            string[] pair = args[i].Split('=');
            FieldInfo field = type.GetField(pair[0]);
            field.SetValue(script, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
        }
        type.GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
        return script;
    }
}
