/*
 * Shares text with an optional image, given as a file path or a texture, plus a link and a
 * subject.
 */
using UnityEngine;

namespace Assets.Scripts.Service.Share
{
    public interface IShareService
    {
        void Share(string shareText, string imagePath = "", string url = "", string subject = "");
        void Share(string shareText, Texture2D image, string url = "", string subject = "");
    }
}
