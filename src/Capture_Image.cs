/*
 * Saves up to ten screenshots into the player car's CrashCheck.jumpImages whenever captureImage is
 * set. Update starts a CaptureImage coroutine each frame. With the flag on, the coroutine waits
 * for end of frame so ReadPixels copies the finished screen, aims this camera at the car for later
 * frames, stores the RGB24 texture at imageCount, then clears the flag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Capture_Image : MonoBehaviour
{
    [HideInInspector]
    public bool captureImage;
    public RenderTexture renderText;
    GameObject car;
    Texture2D newImage;
    int imageCount;

    public virtual void Update()
    {
        StartCoroutine_Auto(CaptureImage());
    }

    public virtual IEnumerator CaptureImage()
    {
        if (captureImage)
        {
            yield return new WaitForEndOfFrame();
            if (imageCount < 10)
            {
                car = GameObject.FindWithTag("PlayerCar");
                transform.LookAt(car.transform);
                newImage = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
                newImage.ReadPixels(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), 0, 0);
                newImage.Apply();
                ((CrashCheck)car.GetComponent(typeof(CrashCheck))).jumpImages[imageCount] = newImage;
                imageCount++;
            }
            captureImage = false;
        }
    }

    public virtual void Main()
    {
    }
}
