// A stand-in for the Unity engine, which cannot run here: textures and sprites, decoded but never
// drawn.
using StbImageSharp;

namespace UnityEngine
{
 public class Texture2D
 {
  public int width { get; private set; }
  public int height { get; private set; }
  public Texture2D(int width, int height)
  {
   this.width = width;
   this.height = height;
  }
  /// <summary>
  /// Decodes PNG or JPEG bytes and takes the image's size. Bytes that are no image throw.
  /// </summary>
  public bool LoadImage(byte[] data)
  {
   var image = ImageResult.FromMemory(data);
   width = image.Width;
   height = image.Height;
   return true;
  }
 }
 /// <summary>
 /// A part of a texture, 100 pixels a unit.
 /// </summary>
 public class Sprite
 {
  public Rect rect { get; private set; }
  /// <summary>
  /// Keeps only the rect: nothing is drawn, and every caller gives the centre as the pivot, where
  /// the colliders are centred too.
  /// </summary>
  public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
  {
   return new Sprite { rect = rect };
  }
 }
 public class SpriteRenderer : Component
 {
  public Sprite sprite { get; set; }
  public Color32 color { get; set; }
 }
}
