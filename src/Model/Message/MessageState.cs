/*
 * Whether a message has been read: Unread or Read.
 */
namespace Assets.Scripts.Model.Message
{
    public enum MessageState
    {
        Unread,
        Read
    }
}
