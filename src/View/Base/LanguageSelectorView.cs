/*
 * Language selector; LanguageSelectorMediator answers its Next with the next language.
 */
namespace Assets.Scripts.View.Base
{
    public class LanguageSelectorView : SelectorView
    {
    }
}
