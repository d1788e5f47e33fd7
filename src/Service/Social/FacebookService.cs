/*
 * Social-login service whose Login and Logout throw NotSupportedException; Connected is a plain
 * settable flag.
 */
using System;

namespace Assets.Scripts.Service.Social
{
    public class FacebookService : ISocialService
    {
        public void Login()
        {
            throw new NotSupportedException();
        }

        public bool Connected { get; set; }

        public void Logout()
        {
            throw new NotSupportedException();
        }
    }
}
