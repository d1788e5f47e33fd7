/*
 * Steps through the supported languages: the next one is used at once and kept in the settings.
 */
using Assets.Scripts.Model;
using SmartLocalization;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    public class LanguageSelectorMediator : EventMediator
    {
        [Inject]
        public LanguageSelectorView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // The label shows the stored language code, not a display name.
            view.Label.text = playerModel.Settings.Language;
            view.dispatcher.AddListener(SelectorEvent.Next, OnNext);
        }

        private void OnNext()
        {
            var languages = LanguageManager.Instance.GetSupportedLanguages();
            // If the saved code is not among the supported languages, FindIndex gives -1 and the
            // step lands on the first language.
            var index = languages.FindIndex(l => l.languageCode == playerModel.Settings.Language);
            // Wraps around: with three languages and index 2, (2+1)%3 = 0 picks the first. An
            // empty list makes this a division by zero.
            var next = languages[(index + 1) % languages.Count];
            LanguageManager.Instance.ChangeLanguage(next);
            playerModel.Settings.Language = next.languageCode;
            view.Label.text = next.languageCode;
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SelectorEvent.Next, OnNext);
        }
    }
}
