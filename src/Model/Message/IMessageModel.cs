/*
 * Model interface for messages; it declares no members.
 */
namespace Assets.Scripts.Model.Message
{
    public interface IMessageModel
    {
    }
}
