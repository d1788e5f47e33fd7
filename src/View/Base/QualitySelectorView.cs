/*
 * Quality selector; QualitySelectorMediator answers Next with the next quality level.
 */
namespace Assets.Scripts.View.Base
{
    public class QualitySelectorView : SelectorView
    {
    }
}
