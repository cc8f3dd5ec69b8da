/*
 * Runs the portal start screen: a loose ACL record type plus a MonoBehaviour that lays out image
 * tiles, turns clicks on them into browser pages, and pans the camera. Start sets up the camera
 * and then builds every sprite, showing GO's red bar if any step throws. Each Update first counts
 * down the press animation, then reads the first touch or else the left mouse button, raycasting
 * to pick a tile or start a drag. It then reads keys and finally calls CameraMove. All state is
 * static, so it is shared by every Init instance.
 */
using System;
using UnityEngine;

/// <summary>
/// A loose record whose untyped slots hold whatever a caller puts there; Init stores the pressed
/// tile in k, the seconds left as a boxed float in n and the original scale in l.
/// </summary>
public sealed class ACL
{
 public object Tag = null;
 public string text { get; set; }
 public string t { get; set; }
 public object n { get; set; }
 public object k { get; set; }
 public object l { get; set; }
 public byte[] b { get; set; }
 public long p = -1;
 private System.Collections.Generic.List<ACL> _LstC = new System.Collections.Generic.List<ACL>();
 public System.Collections.Generic.List<ACL> LstC
 {
  get { return _LstC; }
  // Assigning a list appends its non-null items to the existing list rather than replacing it;
  // assigning null changes nothing.
  set
  {
   if (value != null)
   {
    foreach (var c in value)
    {
     if (c != null)
     {
      _LstC.Add(c);
     }
    }
   }
  }
 }
 /// <summary>
 /// Write-only: each assignment appends one non-null child, so assigning the same item twice adds
 /// it twice.
 /// </summary>
 public ACL C
 {
  set
  {
   if (value != null)
   {
    _LstC.Add(value);
   }
  }
 }
}
public class Init : MonoBehaviour
{
 private static GameObject cameraGO = null;
 private static Vector3 beginCamera = new Vector3(0, 0, -10);
 private static float delta = 0.1f;
 private static bool fRight = false;
 private static bool fLeft = false;
 private static bool fUp = false;
 private static bool fDown = false;
 /// <summary>
 /// Camera pan limits in world units; drags are clamped into [-5, 5] by [-5, 3] and arrow keys stop
 /// just inside them.
 /// </summary>
 private static float minX = -5;
 private static float maxX = 5;
 private static float minY = -5;
 private static float maxY = 3;
 /// <summary>
 /// Non-null while a pressed tile is shrunk; OnClick ignores every click until Update restores the
 /// tile and clears this.
 /// </summary>
 private static ACL CClick = null;
 /// <summary>
 /// Makes the violet Update error bar appear only once; later exceptions in Update are swallowed
 /// silently.
 /// </summary>
 private static bool fErrorUpdate = false;
 private static bool fMouseButtonDown = false;
 private static Vector3 startPositionDown = new Vector3(0, 0, 0);
 private static bool fTouch = false;
 private static Vector2 startPositionTouch = new Vector2(0, 0);
 /// <summary>
 /// Camera position when a drag began; drags are measured from this and from the pointer's start
 /// point, not frame to frame, so no error builds up.
 /// </summary>
 private static Vector3 startPositionCamera = new Vector3(0, 0, 0);
 private void Awake()
 {
 }
 private void Start()
 {
  try
  {
   InitCamera();
   // background image
   GO.CreateSprite("bg", Res.bg_jpg
                 , new Vector3(0, 0, 90)
                 , new Vector3(69, 76, 0), false);
   // logo
   GO.CreateSprite("gp", Res.gpn_png
                 , new Vector3(0, 5, 1)
                 , new Vector3(2, 2, 0), false);
   // backspace - portal home page
   GO.CreateSprite("backspace", Res.backspace
                 , new Vector3(-3, 2.5f, 0)
                 , new Vector3(2, 2, 0), true);
   // question - portal about page
   GO.CreateSprite("question", Res.question
                 , new Vector3(0, 2.5f, 0)
                 , new Vector3(2, 2, 0), true);
   // version
   GO.CreateSprite("ver2", Res.c2
                 , new Vector3(3.0f, 2.5f, 0)
                 , new Vector3(0.9f, 0.9f, 0), false);
   GO.CreateSprite("ver1", Res.point
                 , new Vector3(3.1f, 2.5f, 0)
                 , new Vector3(0.9f, 0.9f, 0), false);
   GO.CreateSprite("ver0", Res.c3
                 , new Vector3(3.2f, 2.5f, 0)
                 , new Vector3(0.9f, 0.9f, 0), false);
   //Nis7
   GO.CreateSprite("Nis7", Res.nis_png
                 , new Vector3(-3, 0, 0)
                 , new Vector3(1.6f, 1.6f, 0), true);
   //Tetris
   GO.CreateSprite("Tetris", Res.tetris_png
                 , new Vector3(0, 0, 0)
                 , new Vector3(2.7f, 2.7f, 0), true);
   //SeaBattle
   GO.CreateSprite("SeaBattle", Res.SeaBattle_png
                 , new Vector3(3, 0, 0)
                 , new Vector3(2, 2, 0), true);
   //Bartok
   GO.CreateSprite("Bartok", Res.Bartok_jpg
                 , new Vector3(-3, -3, 0)
                 , new Vector3(2.6f, 2.6f, 0), true);
   //Lines
   GO.CreateSprite("Lines", Res.lines_png
                 , new Vector3(0, -3, 0)
                 , new Vector3(1.1f, 1.1f, 0), true);
   //Popcorn
   GO.CreateSprite("Popcorn", Res.Popcorn_png
                 , new Vector3(3, -6, 0)
                 , new Vector3(1.1f, 1.1f, 0), true);
   //Xonix
   GO.CreateSprite("Xonix", Res.Xonix_png
                 , new Vector3(0, -6, 0)
                 , new Vector3(1.1f, 1.1f, 0), true);
  }
  catch
  {
   // Any failure, including a missing camera in InitCamera, keeps the sprites built so far and
   // shows the red bar.
   GO.ONrepStart();
  }
 }
 private void Update()
 {
  try
  {
   if (CClick != null)
   {
    // The countdown starts at 0.3 from OnClickSetScale; at 60 frames per second each frame removes
    // about 0.0167, so the tile stays shrunk for about 18 frames before its saved scale is
    // restored and clicks are allowed again.
    var n = (float)CClick.n;
    n -= Time.deltaTime;
    if (n > 0)
    {
     CClick.n = n;
    }
    else
    {
     (CClick.k as GameObject).transform.localScale = (Vector3)CClick.l;
     CClick = null;
    }
   }
   // Touch takes priority: while any finger is down the mouse is not read this frame, and only the
   // first touch is used.
   if (Input.touchCount > 0)
   {
    var touch = Input.GetTouch(0);
    switch (touch.phase)
    {
     case TouchPhase.Began:
      startPositionTouch = Input.GetTouch(0).position;
      RaycastHit rch;
      // A hit on any collider goes to OnClick; a miss on empty space starts a camera drag instead.
      if (Physics.Raycast(Camera.main.ScreenPointToRay(startPositionTouch), out rch))
      {
       OnClick(rch.collider.gameObject);
      }
      else
      {
       fTouch = true;
       startPositionCamera = cameraGO.transform.position;
      }
      break;
     case TouchPhase.Ended:
     case TouchPhase.Canceled:
      fTouch = false;
      break;
    }
   }
   else if (Input.GetMouseButtonDown(0))
   {
    startPositionDown = Input.mousePosition;
    RaycastHit rch;
    if (Physics.Raycast(Camera.main.ScreenPointToRay(startPositionDown), out rch))
    {
     OnClick(rch.collider.gameObject);
    }
    else
    {
     fMouseButtonDown = true;
     startPositionCamera = cameraGO.transform.position;
    }
   }
   else if (Input.GetMouseButtonUp(0))
   {
    fMouseButtonDown = false;
   }
   // Only one key press is handled per frame because of the else-if chain, while the key-up checks
   // below are independent, so a held arrow always stops when released.
   if (Input.GetKeyDown(KeyCode.Escape))
   {
    Escape();
   }
   else if (Input.GetKeyDown(KeyCode.Q))
   {
    Quit();
   }
   else if (Input.GetKeyDown(KeyCode.Backspace))
   {
    Backspace();
   }
   else if (Input.GetKeyDown(KeyCode.Question))
   {
    Question();
   }
   else if (Input.GetKeyDown(KeyCode.RightArrow))
   {
    fRight = true;
   }
   else if (Input.GetKeyDown(KeyCode.LeftArrow))
   {
    fLeft = true;
   }
   else if (Input.GetKeyDown(KeyCode.UpArrow))
   {
    fUp = true;
   }
   else if (Input.GetKeyDown(KeyCode.DownArrow))
   {
    fDown = true;
   }
   if (Input.GetKeyUp(KeyCode.RightArrow))
   {
    fRight = false;
   }
   if (Input.GetKeyUp(KeyCode.LeftArrow))
   {
    fLeft = false;
   }
   if (Input.GetKeyUp(KeyCode.UpArrow))
   {
    fUp = false;
   }
   if (Input.GetKeyUp(KeyCode.DownArrow))
   {
    fDown = false;
   }
   CameraMove();
  }
  catch
  {
   if (!fErrorUpdate)
   {
    GO.ONrepUpdate(); fErrorUpdate = true;
   }
  }
 }
 private static void OnClick(GameObject goClick)
 {
  // A press that is still animating blocks all clicks, so rapid taps cannot open several pages.
  if (CClick != null) { return; }
  // Tiles are matched by the names given in Start; a collider with any other name is ignored.
  if (goClick.name == "backspace")
  {
   if (CClick == null)
   {
    OnClickSetScale(goClick); Backspace();
   }
  }
  else if (goClick.name == "question")
  {
   if (CClick == null)
   {
    OnClickSetScale(goClick); Question();
   }
  }
  //Tetris
  else if (goClick.name == "Tetris")
  {
   if (CClick == null)
   {
    OnClickSetScale(goClick); Tetris();
   }
  }
  //SeaBattle
  else if (goClick.name == "SeaBattle")
  {
   if (CClick == null)
   {
    OnClickSetScale(goClick); SeaBattle();
   }
  }
  //Nis7
  else if (goClick.name == "Nis7")
  {
   if (CClick == null)
   {
    OnClickSetScale(goClick); Nis7();
   }
  }
      //Bartok
      else if (goClick.name == "Bartok")
      {
          if (CClick == null)
          {
              OnClickSetScale(goClick); Bartok();
          }
      }
      //Lines
      else if (goClick.name == "Lines")
      {
          if (CClick == null)
          {
              OnClickSetScale(goClick); Lines();
          }
      }
      //Popcorn
      else if (goClick.name == "Popcorn")
      {
          if (CClick == null)
          {
              OnClickSetScale(goClick); Popcorn();
          }
      }
      //Xonix
      else if (goClick.name == "Xonix")
      {
          if (CClick == null)
          {
              OnClickSetScale(goClick); Xonix();
          }
      }
  }
 private static void OnClickSetScale(GameObject goClick)
 {
  var scl = goClick.transform.localScale;
  // Width and height shrink by a factor of 1.3, so a scale of 2 becomes about 1.54; the original
  // scale is saved so Update can restore it exactly.
  goClick.transform.localScale = new Vector3(scl.x / 1.3f, scl.y / 1.3f, scl.y);
  var acl = new ACL();
  acl.k = goClick;
  // Stored boxed; Update unboxes it with a float cast, so it must stay a float.
  acl.n = 0.3f;
  acl.l = scl;
  CClick = acl;
 }
 private static void CameraMove()
 {
  // A touch drag wins over a mouse drag, which wins over the arrow keys; only one source moves the
  // camera per frame.
  if (fTouch)
  {
   var positionTouch = Input.GetTouch(0).position;
   // Fifty screen pixels make one world unit, and the camera moves opposite to the pointer so the
   // scene follows it: dragging 100 pixels right from camera x 0 gives x -2, which is then clamped
   // to the limits.
   var deltaTouch = new Vector2((positionTouch.x - startPositionTouch.x) / 50, (positionTouch.y - startPositionTouch.y) / 50);
   var position = new Vector2(startPositionCamera.x - deltaTouch.x, startPositionCamera.y - deltaTouch.y);
   if (position.x < minX) { position.x = minX; }
   if (position.x > maxX) { position.x = maxX; }
   if (position.y < minY) { position.y = minY; }
   if (position.y > maxY) { position.y = maxY; }
   cameraGO.transform.position = new Vector3(position.x, position.y, startPositionCamera.z);
  }
  else if (fMouseButtonDown)
  {
   var pp = Input.mousePosition;
   var d = new Vector2((pp.x - startPositionDown.x) / 50, (pp.y - startPositionDown.y) / 50);
   var p = new Vector2(startPositionCamera.x - d.x, startPositionCamera.y - d.y);
   if (p.x < minX) { p.x = minX; }
   if (p.x > maxX) { p.x = maxX; }
   if (p.y < minY) { p.y = minY; }
   if (p.y > maxY) { p.y = maxY; }
   cameraGO.transform.position = new Vector3(p.x, p.y, startPositionCamera.z);
  }
  else if (fRight || fLeft || fUp || fDown)
  {
   // Using the frame time as the step gives a speed of one world unit per second; a step is taken
   // only if its result stays strictly inside the limit, otherwise that axis stays put.
   delta = Time.deltaTime;
   var ppp = cameraGO.transform.position;
   // The right arrow lowers x and the up arrow lowers y, the same inverted direction as dragging.
   if (fRight && ppp.x - delta > minX) { ppp.x = ppp.x - delta; }
   if (fLeft && ppp.x + delta < maxX) { ppp.x = ppp.x + delta; }
   if (fUp && ppp.y - delta > minX) { ppp.y = ppp.y - delta; }
   if (fDown && ppp.y + delta < maxY) { ppp.y = ppp.y + delta; }
   cameraGO.transform.position = ppp;
  }
 }
 /// <summary>
 /// Escape and Q both end the application.
 /// </summary>
 private static void Escape()
 {
  Application.Quit();
 }
 private static void Quit()
 {
  Application.Quit();
 }
 /// <summary>
 /// Each of these methods opens a fixed portal page in the system browser; the game methods are
 /// reached only through OnClick.
 /// </summary>
 private static void Backspace()
 {
  Application.OpenURL("https://gameportal.example");
 }
 private static void Question()
 {
  Application.OpenURL("https://gameportal.example/Pg/Index/PgF-PgFGP_GamePortalAbout-GP");
 }
 private static void Tetris()
 {
  Application.OpenURL("https://gameportal.example/GP/Tetris/index.html");
 }
 private static void SeaBattle()
 {
  Application.OpenURL("https://gameportal.example/GP/SeaBattle/index.html");
 }
 private static void Nis7()
 {
  Application.OpenURL("https://gameportal.example/GP/Nis7/index.html");
 }
    private static void Bartok()
    {
        Application.OpenURL("https://gameportal.example/GP/Bartok/index.html");
    }
    private static void Lines()
    {
        Application.OpenURL("https://gameportal.example/GP/Lines/index.html");
    }
    private static void Popcorn()
    {
        Application.OpenURL("https://gameportal.example/GP/Popcorn/index.html");
    }
    private static void Xonix()
    {
        Application.OpenURL("https://gameportal.example/GP/Xonix/index.html");
    }
 private static void InitCamera()
 {
  // The camera is found by object name, so renaming it makes Start throw and show the red bar.
  cameraGO = GameObject.Find("Main Camera");
  if (cameraGO == null)
  {
   throw new Exception("Camera is absent");
  }
  cameraGO.isStatic = true;
  cameraGO.transform.position = beginCamera;
  var cameraFunc = cameraGO.GetComponent<Camera>();
  // Perspective view from z -10, so the background placed at z 90 sits far behind the tiles at z
  // 0.
  cameraFunc.orthographic = false;
  cameraFunc.clearFlags = CameraClearFlags.SolidColor;
  cameraFunc.backgroundColor = GO.ColorCloud;
 }
}
