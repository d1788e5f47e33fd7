/*
 * Plain stand-in for the NativeShare plugin: there is no share sheet, so what is shared goes to
 * the log.
 */
using UnityEngine;

namespace Assets.Plugins
{
    public static class NativeShare
    {
        public static void Share(string text, string imagePath, string url, string subject)
        {
            Debug.Log("Share: text=" + text + ", image=" + imagePath + ", url=" + url + ", subject=" + subject);
        }
    }
}
