/*
 * Sends text, and optionally an image file or URL, to the device's share sheet through the
 * NativeShare plugin; the Texture2D overload first writes the texture to disk, then reuses the
 * path overload.
 */
using System.IO;
using Assets.Plugins;
using UnityEngine;

namespace Assets.Scripts.Service.Share
{
    public class NativeShareService : IShareService
    {
        public void Share(string shareText, string imagePath = "", string url = "", string subject = "")
        {
            // The subject argument is not forwarded; the app's product name goes in its place.
            NativeShare.Share(shareText, imagePath, url, Application.productName);
        }

        public void Share(string shareText, Texture2D image, string url = "", string subject = "")
        {
            // Save the screenshot to Application.persistentDataPath  
            var fullPath = Application.persistentDataPath + "/screenshot.png";

            // image.EncodeToPNG() encodes the texture into PNG format as a byte array, which File.WriteAllBytes saves to the image file.  
            var screenshotContent = image.EncodeToPNG();
            File.WriteAllBytes(fullPath, screenshotContent);

            Share(shareText, fullPath, url, subject);
        }
    }
}
