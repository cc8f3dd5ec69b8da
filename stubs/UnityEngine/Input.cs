// A stand-in for the Unity engine, which cannot run here: input, time and the application, set and
// read by the host that plays the Unity player's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
 public enum KeyCode
 {
  Escape,
  Q,
  Backspace,
  Question,
  RightArrow,
  LeftArrow,
  UpArrow,
  DownArrow
 }
 public enum TouchPhase
 {
  Began,
  Moved,
  Stationary,
  Ended,
  Canceled
 }
 public struct Touch
 {
  public TouchPhase phase { get; set; }
  public Vector2 position { get; set; }
 }
 /// <summary>
 /// One frame's input. The host sets it before Update and calls NextFrame after, so a press or a
 /// release counts in one frame only, and a touch stays from Began until Ended or Canceled.
 /// </summary>
 public static class Input
 {
  private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
  private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
  private static bool mouseDown;
  private static bool mouseUp;
  private static Touch? touch;
  public static Vector3 mousePosition { get; private set; }
  public static int touchCount
  {
   get { return touch == null ? 0 : 1; }
  }
  public static Touch GetTouch(int index)
  {
   if (touch == null || index != 0)
   {
    throw new ArgumentException("No touch " + index);
   }
   return touch.Value;
  }
  public static bool GetMouseButtonDown(int button)
  {
   return button == 0 && mouseDown;
  }
  public static bool GetMouseButtonUp(int button)
  {
   return button == 0 && mouseUp;
  }
  public static bool GetKeyDown(KeyCode key)
  {
   return keysDown.Contains(key);
  }
  public static bool GetKeyUp(KeyCode key)
  {
   return keysUp.Contains(key);
  }
  /// <summary>
  /// Host side, not in Unity.
  /// </summary>
  public static void PressKey(KeyCode key)
  {
   keysDown.Add(key);
  }
  /// <summary>
  /// Host side, not in Unity.
  /// </summary>
  public static void ReleaseKey(KeyCode key)
  {
   keysUp.Add(key);
  }
  /// <summary>
  /// Host side, not in Unity: the mouse moves to position; down or up press or release button 0.
  /// </summary>
  public static void SetMouse(Vector3 position, bool down, bool up)
  {
   mousePosition = position;
   mouseDown |= down;
   mouseUp |= up;
  }
  /// <summary>
  /// Host side, not in Unity.
  /// </summary>
  public static void SetTouch(TouchPhase phase, Vector2 position)
  {
   touch = new Touch { phase = phase, position = position };
  }
  /// <summary>
  /// Host side, not in Unity: ends the frame. Presses and releases are over, an ended or canceled
  /// touch is gone and any other touch stands still.
  /// </summary>
  public static void NextFrame()
  {
   keysDown.Clear();
   keysUp.Clear();
   mouseDown = false;
   mouseUp = false;
   if (touch != null)
   {
    touch = touch.Value.phase == TouchPhase.Ended || touch.Value.phase == TouchPhase.Canceled ? null : new Touch { phase = TouchPhase.Stationary, position = touch.Value.position };
   }
  }
 }
 public static class Time
 {
  /// <summary>
  /// The seconds since the last frame, set by the host.
  /// </summary>
  public static float deltaTime { get; set; }
 }
 public static class Application
 {
  /// <summary>
  /// Host side, not in Unity: true once Quit is called, and the host stops.
  /// </summary>
  public static bool quitRequested { get; set; }
  public static void Quit()
  {
   Console.WriteLine("Application.Quit: the program quits");
   quitRequested = true;
  }
  public static void OpenURL(string url)
  {
   Console.WriteLine("Application.OpenURL: would open " + url + " in a browser");
  }
 }
}
