using UnityEngine;
using System.Collections;
using System.IO;
public class ScreenShot : MonoBehaviour {

  private int count = 0;

  // Update is called once per frame
  void Update () {
    // Pressing K saves a screenshot.
    if(Input.GetKeyDown("k"))
    {
      StartCoroutine(ScreenshotEncode());

    }}

  /// <summary>
  /// Waits for end of frame so ReadPixels captures the finished frame rather than a partly drawn
  /// one.
  /// </summary>
  IEnumerator ScreenshotEncode() {
    // wait for graphics to render
    yield return new WaitForEndOfFrame();

    // create a texture to pass to encoding
    Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

    // put buffer into texture
    texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
    texture.Apply();

    // wait for frame to finish
    yield return 0;

    // create a file and save it
    byte[] bytes = texture.EncodeToPNG();
    // count starts at 0 on every run, so files from an earlier run are overwritten.
    File.WriteAllBytes(Application.dataPath+"/Desktop/testscreen-" + count + ".png", bytes);
    count++;

    // cleanup
    Object.DestroyObject(texture);
  }

}
