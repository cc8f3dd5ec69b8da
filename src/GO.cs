/*
 * Builds sprite GameObjects at runtime and keeps two reusable status bars. CreateSprite either
 * makes a blank texture of a given pixel size tinted with a color, or decodes encoded image bytes.
 * Either way it centres a sprite on the texture and can add a thin box collider for raycast
 * clicks. The ON methods create each bar once and move it back into view on later calls. The OFF
 * methods park it far away at (100, 10, 10) instead of destroying it, so the static field keeps
 * pointing at a live object.
 */
using UnityEngine;

public class GO : MonoBehaviour
{
 public static Color32 ColorRed = new Color32(255, 0, 0, 255);
 public static Color32 ColorDarkViolet = new Color32(148, 0, 211, 255);
 public static Color32 ColorCloud = new Color32(250, 246, 237, 255);
 /// <summary>
 /// Null until the first ON call; the bar is then created once and reused for the rest of the run.
 /// </summary>
 private static GameObject GOrepStart = null;
 private static GameObject GOrepUpdate = null;
 public static void ONrepStart()
 {
  if (GOrepStart == null)
  {
   // With Unity's default 100 pixels per unit, a 440 by 10 texture spans 4.4 by 0.1 world units, a
   // thin red bar at the logo's height.
   GOrepStart = CreateSprite("repStart", ColorRed
                            , new Vector3(0, 5, 1)
                            , 440, 10, false);
  }
  else
  {
   GOrepStart.transform.position = new Vector3(0, 5, 1);
  }
 }
 public static void OFFrepStart()
 {
  if (GOrepStart != null)
  {
   GOrepStart.transform.position = new Vector3(100, 10, 10);
  }
 }
 public static void ONrepUpdate()
 {
  if (GOrepUpdate == null)
  {
   // Placed 0.1 below the start bar so both bars stay visible when both are shown.
   GOrepUpdate = CreateSprite("repUpdate", ColorDarkViolet
                             , new Vector3(0, 4.9f, 1)
                             , 440, 10, false);
  }
  else
  {
   GOrepUpdate.transform.position = new Vector3(0, 4.9f, 1);
  }
 }
 public static void OFFrepUpdate()
 {
  if (GOrepUpdate != null)
  {
   GOrepUpdate.transform.position = new Vector3(100, 10, 10);
  }
 }
 public static GameObject CreateSprite(string name, Color32 color, Vector3 position, int width, int height, bool fCollider)
 {
  var goSprite = new GameObject(name);
  goSprite.transform.position = position;
  goSprite.transform.localScale = new Vector3(1, 1, 1);
  //Add spriteRenderer to gameObject
  var sp = goSprite.AddComponent<SpriteRenderer>();
  //Create a new texture
  Texture2D texture = new Texture2D(width, height);
  //Set sprite with texture
  Sprite newSprite = Sprite.Create(texture
                          , new Rect(0, 0, texture.width, texture.height)
                          , new Vector2(0.5f, 0.5f));
  sp.sprite = newSprite;
  //Set the color, this will change all sprite color
  sp.color = color;
  // The collider is a 3D BoxCollider because Init picks clicks with Physics.Raycast; its x and y
  // follow the sprite's bounds and z is set to 0.1 so the box has some depth.
  if (fCollider)
  {
   var cl = goSprite.AddComponent<BoxCollider>();
   cl.size = new Vector3(cl.size.x, cl.size.y, 0.1f);
  }
  goSprite.isStatic = true;
  return goSprite;
 }
 public static GameObject CreateSprite(string name, byte[] image, Vector3 position, Vector3 scale, bool fCollider)
 {
  var goSprite = new GameObject(name);
  goSprite.transform.position = position;
  goSprite.transform.localScale = scale;
  //Add spriteRenderer to gameObject
  var sp = goSprite.AddComponent<SpriteRenderer>();
  //Create a new texture
  Texture2D texture = new Texture2D(0, 0);
  // LoadImage decodes PNG or JPG bytes and resizes the 0 by 0 texture to the image's own size, so
  // the sprite rect below must be read after this call.
  texture.LoadImage(image);
  //Set sprite with texture
  Sprite newSprite = Sprite.Create(texture
                          , new Rect(0, 0, texture.width, texture.height)
                          , new Vector2(0.5f, 0.5f));
  sp.sprite = newSprite;
  if (fCollider)
  {
   var cl = goSprite.AddComponent<BoxCollider>();
   cl.size = new Vector3(cl.size.x, cl.size.y, 0.1f);
  }
  goSprite.isStatic = true;
  return goSprite;
 }
}
