/*
 * Social service contract with no members, so implementers provide nothing.
 */
namespace Assets.Scripts.Service.Social
{
    public interface ISocialService
    {
    }
}
