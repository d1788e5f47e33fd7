/*
 * Plain stand-in for the SmartLocalization plugin. Languages are the text files shipped under
 * Resources/Localization (<code>.txt, one key=value a line); an unknown key returns the key itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode)
        {
            this.languageCode = languageCode;
        }
    }

    /// <summary>
    /// A plain class here, whereas the plugin's LanguageManager is a MonoBehaviour that Instance
    /// puts on a new GameObject.
    /// </summary>
    public class LanguageManager
    {
        private static LanguageManager _instance;
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static LanguageManager Instance => _instance ?? (_instance = new LanguageManager());

        private LanguageManager()
        {
            ChangeLanguage(GetDeviceCultureIfSupported() ?? new SmartCultureInfo("en"));
        }

        public List<SmartCultureInfo> GetSupportedLanguages()
        {
            return Resources.LoadAll<TextAsset>("Localization").Select(t => new SmartCultureInfo(t.name)).ToList();
        }

        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            var culture = CultureInfo.CurrentUICulture;
            return GetSupportedLanguages().FirstOrDefault(l => l.languageCode == culture.Name || l.languageCode == culture.TwoLetterISOLanguageName);
        }

        public void ChangeLanguage(SmartCultureInfo cultureInfo)
        {
            _texts.Clear();
            var asset = Resources.Load("Localization/" + cultureInfo.languageCode) as TextAsset;
            if (asset == null)
            {
                return;
            }
            foreach (var line in asset.text.Split('\n'))
            {
                var at = line.IndexOf('=');
                if (at > 0)
                {
                    _texts[line.Substring(0, at).Trim()] = line.Substring(at + 1).TrimEnd('\r');
                }
            }
        }

        public string GetTextValue(string key)
        {
            return _texts.TryGetValue(key, out var value) ? value : key;
        }
    }
}
