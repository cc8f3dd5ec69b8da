/*
 * Checks the scene that Init's Start leaves in the stubs' scene list: the camera's place and
 * settings, and every menu sprite with its position, scale and collider. With no camera, the scene
 * holds only a red bar, whose place is checked around GO.OFFrepStart and GO.ONrepStart. The last
 * test checks how ACL's setters build its list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
 [Fact]
 public void StartPlacesTheCameraAndBuildsTheMenu()
 {
  // NewScene leaves Start for later, so the camera can be spoiled first and the asserts show that
  // Start resets it.
  var init = Player.NewScene();
  var camera = Camera.main;
  camera.orthographic = true;
  camera.transform.position = new Vector3(1, 1, 1);
  init.SendMessage("Start");
  Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
  Assert.False(camera.orthographic);
  Assert.Equal(GO.ColorCloud, camera.backgroundColor);
  var sprites = new (string name, Vector3 position, Vector3 scale, bool collider)[]
  {
   ("bg", new Vector3(0, 0, 90), new Vector3(69, 76, 0), false),
   ("gp", new Vector3(0, 5, 1), new Vector3(2, 2, 0), false),
   ("backspace", new Vector3(-3, 2.5f, 0), new Vector3(2, 2, 0), true),
   ("question", new Vector3(0, 2.5f, 0), new Vector3(2, 2, 0), true),
   ("ver2", new Vector3(3.0f, 2.5f, 0), new Vector3(0.9f, 0.9f, 0), false),
   ("ver1", new Vector3(3.1f, 2.5f, 0), new Vector3(0.9f, 0.9f, 0), false),
   ("ver0", new Vector3(3.2f, 2.5f, 0), new Vector3(0.9f, 0.9f, 0), false),
   ("Nis7", new Vector3(-3, 0, 0), new Vector3(1.6f, 1.6f, 0), true),
   ("Tetris", new Vector3(0, 0, 0), new Vector3(2.7f, 2.7f, 0), true),
   ("SeaBattle", new Vector3(3, 0, 0), new Vector3(2, 2, 0), true),
   ("Bartok", new Vector3(-3, -3, 0), new Vector3(2.6f, 2.6f, 0), true),
   ("Lines", new Vector3(0, -3, 0), new Vector3(1.1f, 1.1f, 0), true),
   ("Popcorn", new Vector3(3, -6, 0), new Vector3(1.1f, 1.1f, 0), true),
   ("Xonix", new Vector3(0, -6, 0), new Vector3(1.1f, 1.1f, 0), true),
  };
  // Skip(2) steps over Main Camera and Init, which NewScene made first; what is left must be
  // exactly these sprites, in this order.
  var built = GameObject.sceneObjects.Skip(2).ToList();
  Assert.Equal(sprites.Select(s => s.name), built.Select(go => go.name));
  foreach (var (sprite, go) in sprites.Zip(built))
  {
   Assert.Equal(sprite.position, go.transform.position);
   Assert.Equal(sprite.scale, go.transform.localScale);
   Assert.NotNull(go.GetComponent<SpriteRenderer>().sprite);
   var collider = go.GetComponent<BoxCollider>();
   // Only the buttons and icons are expected to be hit by ray casts; bg, gp and the ver sprites
   // have no collider.
   Assert.Equal(sprite.collider, collider != null);
   if (collider != null)
   {
    // The placeholder art is 100 x 100 pixels: one unit a side.
    Assert.Equal(new Vector3(1, 1, 0.1f), collider.size);
   }
  }
 }
 [Fact]
 public void WithoutCameraStartShowsOneRedBar()
 {
  Player.Start(camera: false);
  Assert.Equal(new[] { "Init", "repStart" }, GameObject.sceneObjects.Select(go => go.name));
  var bar = GameObject.Find("repStart");
  var renderer = bar.GetComponent<SpriteRenderer>();
  Assert.Equal(GO.ColorRed, renderer.color);
  Assert.Equal(new Rect(0, 0, 440, 10), renderer.sprite.rect);
  Assert.Equal(new Vector3(0, 5, 1), bar.transform.position);
  // The bar is expected at (100, 10, 10) after OFFrepStart and back at (0, 5, 1) after ONrepStart.
  GO.OFFrepStart();
  Assert.Equal(new Vector3(100, 10, 10), bar.transform.position);
  GO.ONrepStart();
  Assert.Equal(new Vector3(0, 5, 1), bar.transform.position);
  Assert.Equal(2, GameObject.sceneObjects.Count);
 }
 [Fact]
 public void AclAppendsItsChildrenAndSkipsNull()
 {
  var acl = new ACL();
  ACL a = new ACL(), b = new ACL(), c = new ACL();
  acl.LstC = new List<ACL> { a, null, b };
  // Each non-null assignment is expected to append, with the null inside the list dropped and each
  // null assignment changing nothing, which leaves a, b, c.
  acl.LstC = null;
  acl.C = c;
  acl.C = null;
  Assert.Equal(new[] { a, b, c }, acl.LstC);
 }
}
