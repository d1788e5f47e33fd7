namespace Assets.Scripts.Model.Vo
{
    /// <summary>A row of the level table: its scenes, target times and coins.</summary>
    public class LevelVo
    {
        public int Id { get; set; }
        public string Bundle { get; set; }
        public string Enviroment { get; set; }
        public float BestTime { get; set; }
        public float GoodTime { get; set; }
        public int SuccessCoinCount { get; set; }
        public int CollectableCoinCount { get; set; }
        public int PerfectBonusCoinCount { get; set; }
        public int CheckPointCount { get; set; }
    }
}
