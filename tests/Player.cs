using System;
using System.IO;
using UnityEngine;
using Xunit;

// Init and GO keep their state in static fields, so the tests run one at a time, each in a new
// scene, and each ends its gestures. The bars are made once a run: one test alone makes each.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the Unity player's part for a test, as example/ does.
/// </summary>
internal static class Player
{
 /// <summary>
 /// A new scene with a "Main Camera" if asked, and Init on an object of its own, not yet started.
 /// </summary>
 public static GameObject NewScene(bool camera = true)
 {
  GameObject.ClearScene();
  Time.deltaTime = 1f / 60;
  if (camera)
  {
   new GameObject("Main Camera").AddComponent<Camera>();
  }
  var init = new GameObject("Init");
  init.AddComponent<Init>();
  return init;
 }
 public static GameObject Start(bool camera = true)
 {
  var init = NewScene(camera);
  init.SendMessage("Start");
  return init;
 }
 /// <summary>
 /// Runs Update for a number of frames, the first with the input set before, and returns what
 /// they printed.
 /// </summary>
 public static string Frames(GameObject init, int count = 1)
 {
  var console = Console.Out;
  var output = new StringWriter();
  Console.SetOut(output);
  try
  {
   for (var i = 0; i < count; i++)
   {
    init.SendMessage("Update");
    Input.NextFrame();
   }
  }
  finally
  {
   Console.SetOut(console);
  }
  return output.ToString();
 }
}
