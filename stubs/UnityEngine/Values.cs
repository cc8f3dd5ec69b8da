// A stand-in for the Unity engine, which cannot run here: the value types that src/ uses.
using System.Globalization;

namespace UnityEngine
{
 public struct Vector2
 {
  public float x;
  public float y;
  public Vector2(float x, float y)
  {
   this.x = x;
   this.y = y;
  }
  public static implicit operator Vector3(Vector2 v)
  {
   return new Vector3(v.x, v.y, 0);
  }
 }
 public struct Vector3
 {
  public float x;
  public float y;
  public float z;
  public Vector3(float x, float y, float z)
  {
   this.x = x;
   this.y = y;
   this.z = z;
  }
  public override string ToString()
  {
   return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
  }
 }
 public struct Rect
 {
  public float x;
  public float y;
  public float width;
  public float height;
  public Rect(float x, float y, float width, float height)
  {
   this.x = x;
   this.y = y;
   this.width = width;
   this.height = height;
  }
 }
 public struct Color32
 {
  public byte r;
  public byte g;
  public byte b;
  public byte a;
  public Color32(byte r, byte g, byte b, byte a)
  {
   this.r = r;
   this.g = g;
   this.b = b;
   this.a = a;
  }
 }
 /// <summary>
 /// A half-line from origin along direction; the direction need not be of unit length.
 /// </summary>
 public struct Ray
 {
  public Vector3 origin;
  public Vector3 direction;
  public Ray(Vector3 origin, Vector3 direction)
  {
   this.origin = origin;
   this.direction = direction;
  }
 }
}
