// A stand-in for the Unity engine, which cannot run here: scene objects and their components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
 /// <summary>
 /// An object of the scene. Every object made is in the scene until the host clears it.
 /// </summary>
 public class GameObject
 {
  private static readonly List<GameObject> scene = new List<GameObject>();
  private readonly List<Component> components = new List<Component>();
  public string name;
  public bool isStatic;
  public Transform transform { get; }
  public GameObject(string name)
  {
   this.name = name;
   transform = AddComponent<Transform>();
   scene.Add(this);
  }
  /// <summary>
  /// Host side, not in Unity: the objects of the scene in the order they were made.
  /// </summary>
  public static IReadOnlyList<GameObject> sceneObjects
  {
   get { return scene; }
  }
  /// <summary>
  /// Host side, not in Unity: empties the scene, as loading a new scene does.
  /// </summary>
  public static void ClearScene()
  {
   scene.Clear();
  }
  /// <summary>
  /// The first object of the scene with this name, or null.
  /// </summary>
  public static GameObject Find(string name)
  {
   return scene.Find(go => go.name == name);
  }
  public T AddComponent<T>() where T : Component, new()
  {
   var component = new T();
   component.gameObject = this;
   components.Add(component);
   component.OnAdded();
   return component;
  }
  /// <summary>
  /// The first component of type T, or null.
  /// </summary>
  public T GetComponent<T>() where T : Component
  {
   foreach (var component in components)
   {
    if (component is T found)
    {
     return found;
    }
   }
   return null;
  }
  /// <summary>
  /// Calls the method of that name, public or private and with no parameters, on each
  /// MonoBehaviour of the object, as the Unity player calls Start and Update.
  /// </summary>
  public void SendMessage(string methodName)
  {
   foreach (var component in components.ToArray())
   {
    if (component is MonoBehaviour)
    {
     var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
     method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
   }
  }
 }
 public class Component
 {
  public GameObject gameObject { get; internal set; }
  public Transform transform
  {
   get { return gameObject.transform; }
  }
  /// <summary>
  /// Called once the component is on its object.
  /// </summary>
  internal virtual void OnAdded()
  {
  }
 }
 public class Transform : Component
 {
  public Vector3 position { get; set; }
  public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
 }
 public class MonoBehaviour : Component
 {
 }
}
