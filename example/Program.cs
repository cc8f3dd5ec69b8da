/*
 * Each input line sets one event on Input and then runs frames, each frame an Update followed by
 * Input.NextFrame, so a press or release counts in the first of those frames only. A wait line
 * sets no input and runs its seconds as frames. A line that fails to parse prints a notice and
 * runs no frame. Application.Quit stops both the frame loop and the reading loop.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the Unity player's part: builds the camera, adds Init and calls its Start, prints the scene,
// then runs one Update a frame from lines of standard input (see README.md) and prints the camera.
var cameraGO = new GameObject("Main Camera");
cameraGO.AddComponent<Camera>();
var initGO = new GameObject("Init");
initGO.AddComponent<Init>();
initGO.SendMessage("Start");
foreach (var go in GameObject.sceneObjects)
{
 Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale);
}
// A fixed 60 Hz frame, the same rate that wait uses to turn seconds into frames.
Time.deltaTime = 1f / 60;
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
 var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
 var frames = 1;
 try
 {
  switch (words.Length == 0 ? "" : words[0])
  {
   case "":
    break;
   case "keydown":
    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
    break;
   case "keyup":
    Input.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
    break;
   case "mousedown":
   case "mousemove":
   case "mouseup":
    // Only mousedown presses button 0 and only mouseup releases it; mousemove just moves. Input
    // ORs the flags in, so they last until NextFrame.
    Input.SetMouse(new Vector3(Number(words[1]), Number(words[2]), 0), words[0] == "mousedown", words[0] == "mouseup");
    break;
   case "touch":
    Input.SetTouch(Enum.Parse<TouchPhase>(words[1]), new Vector2(Number(words[2]), Number(words[3])));
    break;
   case "wait":
    // Rounded to whole frames: wait 0.5 gives 30 frames, and wait 0 gives none, only the camera
    // line.
    frames = (int)Math.Round(Number(words[1]) * 60);
    break;
   default:
    // An unknown word lands in the same catch as a bad number or a missing word.
    throw new FormatException();
  }
 }
 catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
 {
  Console.WriteLine("Cannot read the line: " + line);
  continue;
 }
 for (var i = 0; i < frames && !Application.quitRequested; i++)
 {
  initGO.SendMessage("Update");
  Input.NextFrame();
 }
 Console.WriteLine("camera at " + cameraGO.transform.position);
}

static float Number(string text)
{
 // The invariant culture makes a decimal point parse the same way under every locale.
 return float.Parse(text, CultureInfo.InvariantCulture);
}
