/*
 * Game-specific tracking of a level's result, with an optional reason and piece index, and of its
 * duration.
 */
namespace Assets.Scripts.Service.Tracking
{
    public interface IProjectTrackingService
    {
        void Level(int index, string result, string reason, int pieceIndex);
        void Level(int index, string result, string reason);
        void Level(int index, string result);
        void Duration(int index, float duration);
    }
}
