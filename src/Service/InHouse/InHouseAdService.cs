/*
 * Downloads a server-side XML list of cross-promotion ads and preloads the image of whichever ad
 * is picked next. Init starts LoadInfo on the context view's MonoBehaviour. Once the list arrives,
 * LoadInfo fills _adList, reads the show interval and active flag, and calls LoadAd. LoadAd picks
 * _currentIndex by Style and starts LoadImage when that entry is not yet ready. Show counts calls
 * against Counter.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Assets.Scripts.Service.Tracking;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace Assets.Scripts.Service.InHouse
{
    /// <summary>
    /// One ad read from the server XML; Image and IsReady are left out of deserialization and set
    /// only at runtime.
    /// </summary>
    public class AdEntry
    {
        [XmlElement("id")] public int Id { get; set; }
        [XmlElement("title")] public string Name { get; set; }
        [XmlElement("image")] public string ImagePath { get; set; }
        [XmlIgnore] public Sprite Image { get; set; }
        [XmlIgnore] public bool IsReady { get; set; }
        [XmlElement("link")] public string Link { get; set; }
    }

    public class InHouseAdService : IInHouseAdService
    {
        private List<AdEntry> _adList;
        private string _serverUrl;

        private bool _isInited;
        private bool _isActive;

        private int _currentCounter;
        private int _currentIndex = -1;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        [Inject]
        public ITrackingService trackingService { get; set; }

        public InHouseAdShowStyle Style { get; set; }

        public int Counter { get; set; }

        private AdEntry CurrentAd
        {
            get { return _adList[_currentIndex]; }
        }

        public void Init(string serverUrl)
        {
            // _isInited is set only after a successful download, so until then a repeat call
            // starts another load with a fresh list.
            if (_isInited) return;

            _adList = new List<AdEntry>();
            _serverUrl = serverUrl;

            contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadInfo());
        }

        private IEnumerator LoadInfo()
        {
            // The list URL is the server prefix, then the app's bundle identifier, then .xml.
            using (var www = new WWW(_serverUrl + Application.bundleIdentifier + ".xml"))
            {
                yield return www;

                if (www.error == null)
                {
                    var document = new XmlDocument();
                    document.XmlResolver = null;
                    document.LoadXml(www.text.Trim());

                    // Takes the document's second top-level node as the list root, which presumes
                    // a leading XML declaration; each child becomes one AdEntry.
                    var adNodes = document.ChildNodes[1].ChildNodes;
                    for (var i = 0; i < adNodes.Count; i++)
                    {
                        var node = adNodes.Item(i);
                        _adList.Add(ConvertNode<AdEntry>(node, "ad"));
                    }


                    _isInited = true;
                    // Counter and active are attributes on that same root node, and Parse throws
                    // on a malformed value.
                    Counter = int.Parse(document.ChildNodes[1].Attributes["counter"].Value);
                    _isActive = bool.Parse(document.ChildNodes[1].Attributes["active"].Value);

                    LoadAd();
                }
            }
        }

        private IEnumerator LoadImage()
        {
            using (var www = new WWW(CurrentAd.ImagePath))
            {
                yield return www;

                if (www.error == null)
                {
                    var texture = www.texture;
                    CurrentAd.Image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    CurrentAd.IsReady = true;
                }
            }
        }

        private void LoadAd()
        {
            if (Style == InHouseAdShowStyle.Serial)
            {
                // _currentIndex starts at -1, so Serial walks the list in order and wraps: with
                // three ads the picks run 0, 1, 2, 0.
                _currentIndex++;
                if (_currentIndex == _adList.Count)
                {
                    _currentIndex = 0;
                }
            }
            else if (Style == InHouseAdShowStyle.Random)
            {
                // The integer overload of Random.Range excludes its upper bound, so the pick stays
                // within 0 to Count - 1.
                _currentIndex = Random.Range(0, _adList.Count);
            }

            if (CurrentAd.IsReady) return;

            contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadImage());
        }

        public void Show()
        {
            if (!_isActive) return;

            _currentCounter++;

            // Only every Counter-th call gets past here: with Counter 3, calls 3, 6 and 9 do.
            if (_currentCounter%Counter != 0) return;

            if (CurrentAd.IsReady) { }
        }

        private void OnAdClosed()
        {
        }

        private void OnAdClicked()
        {
        }


        private static T ConvertNode<T>(XmlNode node, string rootName) where T : class
        {
            var msInput = new MemoryStream();
            var swInput = new StreamWriter(msInput);
            swInput.Write(node.OuterXml);
            swInput.Flush();
            msInput.Position = 0;

            // The root override lets an element named rootName deserialize as T; the as cast
            // yields null instead of throwing if the result is not a T.
            var overrides = new XmlRootAttribute {ElementName = rootName, IsNullable = true};

            var serializer = new XmlSerializer(typeof (T), overrides);
            return serializer.Deserialize(msInput) as T;
        }
    }
}
