/*
 * Keeps the in-game message list, created empty after injection. UnreadMessageCount is computed by
 * scanning the whole list each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace Assets.Scripts.Model.Message
{
    public class MessageModel:IMessageModel
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        [PostConstruct]
        public void OnPostConstruct()
        {
            List=new List<MessageVo>();
        }
        
        public int UnreadMessageCount
        {
            get { return List.Count(message => message.Status == MessageState.Unread); }
        }

        public void AddMessage(MessageVo message)
        {
            // Messages are appended with no duplicate check.
            List.Add(message);
        }

        public List<MessageVo> List { get; private set; }
    }
}
