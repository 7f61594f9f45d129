/*
 * Saves one screenshot whenever snap is set, named by frame count, then clears snap. For example,
 * frame 57 becomes ScreenshotFolder/0057 shot.png.
 */
using UnityEngine;
using System.IO;

public class Cmh : MonoBehaviour
{
    public string folder = "ScreenshotFolder";
   
    public int frameRate = 1;
    public bool snap;
    void Start()
    {
        Directory.CreateDirectory(folder);    
    }
    void Update()
    {
        
        if(snap==true)
        {
            ScreenCapture.CaptureScreenshot(string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount));
            snap = false;
        }
    }
}
