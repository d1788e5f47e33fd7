/*
 * Holds one in-game message's title, body text and read status.
 */
namespace Assets.Scripts.Model.Message
{
    public class MessageVo
    {
        public string Title;
        public string Content;
        public MessageState Status;
    }
}
