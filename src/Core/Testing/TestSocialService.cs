/*
 * The social service bound while no social network is joined: nothing calls it.
 */
using Assets.Scripts.Service.Social;

namespace Assets.Scripts.Core.Testing
{
    public class TestSocialService : ISocialService
    {
    }
}
