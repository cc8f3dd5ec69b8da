// A stand-in for the Unity engine, which cannot run here: the camera, box colliders and ray casts.
using System;

namespace UnityEngine
{
 public enum CameraClearFlags
 {
  SolidColor
 }
 /// <summary>
 /// A perspective camera with no rotation that looks along +z, with a field of view 60 degrees
 /// high, on a screen 800 x 600 pixels. Nothing is drawn.
 /// </summary>
 public class Camera : Component
 {
  private const float ScreenWidth = 800;
  private const float ScreenHeight = 600;
  public bool orthographic { get; set; }
  public CameraClearFlags clearFlags { get; set; }
  public Color32 backgroundColor { get; set; }
  /// <summary>
  /// The scene's first camera, or null when it has none.
  /// </summary>
  public static Camera main
  {
   get
   {
    foreach (var go in GameObject.sceneObjects)
    {
     var camera = go.GetComponent<Camera>();
     if (camera != null)
     {
      return camera;
     }
    }
    return null;
   }
  }
  /// <summary>
  /// The ray from the camera through a point of the screen, in pixels from the bottom left.
  /// </summary>
  public Ray ScreenPointToRay(Vector3 position)
  {
   // At one unit in front of the camera the screen's height spans 2 tan 30 degrees.
   var unitsPerPixel = (float)(2 * Math.Tan(Math.PI / 6) / ScreenHeight);
   return new Ray(transform.position, new Vector3((position.x - ScreenWidth / 2) * unitsPerPixel
                                                 , (position.y - ScreenHeight / 2) * unitsPerPixel, 1));
  }
 }
 public class BoxCollider : Component
 {
  /// <summary>
  /// Starts as the sprite's size in units when the object has a sprite, else as 1 x 1 x 1.
  /// </summary>
  public Vector3 size { get; set; }
  internal override void OnAdded()
  {
   var sprite = gameObject.GetComponent<SpriteRenderer>()?.sprite;
   size = sprite == null ? new Vector3(1, 1, 1) : new Vector3(sprite.rect.width / 100, sprite.rect.height / 100, 0);
  }
 }
 public struct RaycastHit
 {
  public BoxCollider collider { get; internal set; }
 }
 public static class Physics
 {
  /// <summary>
  /// Finds the nearest box collider that the ray meets. A box is centred on its object's position,
  /// its size times the object's scale; a box with no depth is still met.
  /// </summary>
  public static bool Raycast(Ray ray, out RaycastHit hitInfo)
  {
   hitInfo = new RaycastHit();
   var nearest = float.PositiveInfinity;
   foreach (var go in GameObject.sceneObjects)
   {
    var box = go.GetComponent<BoxCollider>();
    if (box == null)
    {
     continue;
    }
    Vector3 centre = go.transform.position, size = box.size, scale = go.transform.localScale;
    float enter = 0, exit = float.PositiveInfinity;
    if (Slab(ray.origin.x, ray.direction.x, centre.x, size.x * scale.x, ref enter, ref exit)
        && Slab(ray.origin.y, ray.direction.y, centre.y, size.y * scale.y, ref enter, ref exit)
        && Slab(ray.origin.z, ray.direction.z, centre.z, size.z * scale.z, ref enter, ref exit)
        && enter < nearest)
    {
     nearest = enter;
     hitInfo.collider = box;
    }
   }
   return hitInfo.collider != null;
  }
  /// <summary>
  /// Narrows [enter, exit], the part of the ray inside the box so far, to the part between the two
  /// planes of one axis; false when nothing is left.
  /// </summary>
  private static bool Slab(float origin, float direction, float centre, float size, ref float enter, ref float exit)
  {
   var half = Math.Abs(size) / 2;
   if (direction == 0)
   {
    return Math.Abs(origin - centre) <= half;
   }
   var t1 = (centre - half - origin) / direction;
   var t2 = (centre + half - origin) / direction;
   enter = Math.Max(enter, Math.Min(t1, t2));
   exit = Math.Min(exit, Math.Max(t1, t2));
   return enter <= exit;
  }
 }
}
