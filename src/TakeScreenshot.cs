/*
 * Saves a PNG screenshot when F9 is pressed, under the first screenshotN.png name not yet on disk.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour {

    int screenshotCount = 0;

    void Update()
    {
        if (Input.GetKeyDown("f9"))
        {
            string filename = "";
            // The counter persists, e.g. with screenshot1 and screenshot2 existing, this picks 3.
            while (screenshotCount >= 0)
            {
                screenshotCount++;

                filename = "screenshot" + screenshotCount + ".png";
                if (!System.IO.File.Exists(filename))
                {
                    break;
                }
            }

            Application.CaptureScreenshot(filename);
        }
    }

}
