using System;

namespace Assets.Scripts.Model.Vo
{
    /// <summary>A car the player owns, saved by its id.</summary>
    [Serializable]
    public class VehicleStateVo
    {
        public VehicleStateVo(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
    }
}
