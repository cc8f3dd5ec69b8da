/*
 * Drives Init frame by frame through Player, setting Input before each Frames call and checking
 * what Update prints through Application.OpenURL and where it leaves the camera and the icons.
 * Screen points reach the scene through Camera.ScreenPointToRay from the camera at (0, 0, -10); at
 * depth 10 one pixel spans about 0.0192 units, so the screen's centre meets Tetris at the origin.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UpdateTests
{
 private const string Home = "https://gameportal.example";
 [Fact]
 public void KeysOpenTheHomeAndAboutPagesAndQuit()
 {
  var init = Player.Start();
  Input.PressKey(KeyCode.Backspace);
  Assert.Contains(" " + Home + " ", Player.Frames(init));
  Input.PressKey(KeyCode.Question);
  Assert.Contains(" " + Home + "/Pg/Index/PgF-PgFGP_GamePortalAbout-GP ", Player.Frames(init));
  Assert.False(Application.quitRequested);
  foreach (var key in new[] { KeyCode.Escape, KeyCode.Q })
  {
   Input.PressKey(key);
   Player.Frames(init);
   Assert.True(Application.quitRequested);
   // The stubs never clear quitRequested, so it is reset by hand before the next key and the next
   // test.
   Application.quitRequested = false;
  }
 }
 [Fact]
 public void ClickOpensTheIconsPageAndShrinksItForAWhile()
 {
  var init = Player.Start();
  var tetris = GameObject.Find("Tetris");
  var seaBattle = GameObject.Find("SeaBattle");
  Input.SetMouse(new Vector3(400, 300, 0), true, false);
  Assert.Contains(" " + Home + "/GP/Tetris/index.html ", Player.Frames(init));
  Assert.Equal(new[] { 2.7f / 1.3f, 2.7f / 1.3f }, new[] { tetris.transform.localScale.x, tetris.transform.localScale.y });
  // A press on an icon starts no drag.
  Input.SetMouse(new Vector3(500, 200, 0), false, false);
  Player.Frames(init);
  Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
  Input.SetMouse(new Vector3(500, 200, 0), false, true);
  Player.Frames(init);
  // Within the 0.3 s, a click on SeaBattle is ignored.
  Input.SetMouse(new Vector3(556, 300, 0), true, true);
  // Counting the click's frame, 17 frames (about 0.28 s) have run after these 14. The next three
  // reach 20 frames, past 0.3 s, and Tetris is back to full size.
  Assert.Equal("", Player.Frames(init, 14));
  Assert.Equal(new Vector3(2, 2, 0), seaBattle.transform.localScale);
  Assert.NotEqual(2.7f, tetris.transform.localScale.x);
  Player.Frames(init, 3);
  Assert.Equal(new Vector3(2.7f, 2.7f, 0), tetris.transform.localScale);
  Input.SetMouse(new Vector3(556, 300, 0), true, true);
  Assert.Contains(" " + Home + "/GP/SeaBattle/index.html ", Player.Frames(init, 20));
 }
 [Fact]
 public void MouseDragPansTheCameraAgainstItWithinTheLimits()
 {
  var init = Player.Start();
  var camera = Camera.main.transform;
  Input.SetMouse(new Vector3(700, 50, 0), true, false);
  // A press off every icon prints nothing. The camera then sits at its place at the press minus
  // the pixels moved over 50, clamped to x -5..5 and y -5..3: (600, 100) is 100 left and 50 up,
  // giving (2, -1).
  Assert.Equal("", Player.Frames(init));
  Input.SetMouse(new Vector3(600, 100, 0), false, false);
  Player.Frames(init);
  Assert.Equal(new Vector3(2, -1, -10), camera.position);
  Input.SetMouse(new Vector3(100, 500, 0), false, false);
  Player.Frames(init);
  // (100, 500) would give (12, -9), which is clamped to (5, -5).
  Assert.Equal(new Vector3(5, -5, -10), camera.position);
  Input.SetMouse(new Vector3(1000, -300, 0), false, false);
  Player.Frames(init);
  Assert.Equal(new Vector3(-5, 3, -10), camera.position);
  Input.SetMouse(new Vector3(1000, -300, 0), false, true);
  Player.Frames(init);
  // Once the button is released, moving the mouse no longer pans.
  Input.SetMouse(new Vector3(700, 50, 0), false, false);
  Player.Frames(init);
  Assert.Equal(new Vector3(-5, 3, -10), camera.position);
 }
 [Fact]
 public void TouchDragPansDownToTheLastRowAndATapOpensItsIcon()
 {
  var init = Player.Start();
  var camera = Camera.main.transform;
  Input.SetTouch(TouchPhase.Began, new Vector2(700, 50));
  Assert.Equal("", Player.Frames(init));
  Input.SetTouch(TouchPhase.Moved, new Vector2(100, 600));
  Player.Frames(init);
  Assert.Equal(new Vector3(5, -5, -10), camera.position);
  Input.SetTouch(TouchPhase.Moved, new Vector2(700, 300));
  Player.Frames(init, 2);
  Input.SetTouch(TouchPhase.Ended, new Vector2(700, 300));
  Player.Frames(init);
  // The offset counts from the touch's start at (700, 50), not from the last move: (700, 300) is
  // 250 pixels up, giving x 0 and y -5.
  Assert.Equal(new Vector3(0, -5, -10), camera.position);
  // Xonix, at y -6, is now one unit under the screen's centre.
  Input.SetTouch(TouchPhase.Began, new Vector2(400, 248));
  Assert.Contains(" " + Home + "/GP/Xonix/index.html ", Player.Frames(init, 2));
  Input.SetTouch(TouchPhase.Ended, new Vector2(400, 248));
  Player.Frames(init, 20);
  Assert.Equal(new Vector3(0, -5, -10), camera.position);
  // A drag that the system cancels is over too, and the arrows pan again.
  Input.SetTouch(TouchPhase.Began, new Vector2(700, 50));
  Player.Frames(init);
  Input.SetTouch(TouchPhase.Canceled, new Vector2(700, 50));
  Player.Frames(init);
  Input.PressKey(KeyCode.DownArrow);
  // Thirty frames at one unit a second move the camera half a unit up from -5.
  Player.Frames(init, 30);
  Input.ReleaseKey(KeyCode.DownArrow);
  Player.Frames(init);
  Assert.Equal(-4.5f, camera.position.y, 3);
 }
 [Fact]
 public void HeldArrowKeysPanTheCameraUntilJustShortOfTheLimits()
 {
  var init = Player.Start();
  var camera = Camera.main.transform;
  Input.PressKey(KeyCode.RightArrow);
  // Sixty frames at one unit a second move the camera one unit, against the arrow.
  Player.Frames(init, 60);
  Assert.Equal(-1, camera.position.x, 3);
  var steps = new (KeyCode key, Func<Vector3, float> axis, float limit)[]
  {
   (KeyCode.RightArrow, p => p.x, -5),
   (KeyCode.LeftArrow, p => p.x, 5),
   (KeyCode.DownArrow, p => p.y, 3),
   (KeyCode.UpArrow, p => p.y, -5),
  };
  foreach (var (key, axis, limit) in steps)
  {
   Input.PressKey(key);
   Player.Frames(init, 700);
   Input.ReleaseKey(key);
   Player.Frames(init);
   var gap = Math.Abs(limit - axis(camera.position));
   // 700 frames outlast the longest ten-unit leg, so each leg ends short of its limit by more than
   // zero and by at most one frame's step of 1/60.
   Assert.InRange(gap, 1e-6f, 1f / 60 + 1e-4f);
  }
  Assert.Equal(-10, camera.position.z);
 }
 [Fact]
 public void FirstFailureInUpdateShowsOneVioletBar()
 {
  // A click with no camera in the scene fails.
  var init = Player.NewScene(camera: false);
  Input.SetMouse(new Vector3(400, 300, 0), true, true);
  Player.Frames(init);
  // Single also checks that only one bar was made.
  var bar = GameObject.sceneObjects.Single(go => go.name == "repUpdate");
  Assert.Equal(GO.ColorDarkViolet, bar.GetComponent<SpriteRenderer>().color);
  Assert.Equal(new Vector3(0, 4.9f, 1), bar.transform.position);
  GO.OFFrepUpdate();
  Assert.Equal(new Vector3(100, 10, 10), bar.transform.position);
  Input.SetMouse(new Vector3(400, 300, 0), true, true);
  Player.Frames(init);
  // A second failure is expected to leave the parked bar in place and to add no object.
  Assert.Equal(new Vector3(100, 10, 10), bar.transform.position);
  Assert.Equal(2, GameObject.sceneObjects.Count);
 }
}
