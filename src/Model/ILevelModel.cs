/*
 * Level data. LoadLevelCommand loads the scenes named by CurrentLevel's Bundle and Enviroment, and
 * LevelMediator stores the running level's LevelView here.
 */
using System.Collections.Generic;
using Assets.Scripts.Entity;
using Assets.Scripts.Model.Vo;

namespace Assets.Scripts.Model
{
    public interface ILevelModel
    {
        LevelVo CurrentLevel { get; }
        int CurrentLevelIndex { get; set; }
        List<LevelVo> LevelList { get; set; }
        LevelView LevelView { get; set; }
        bool UnlockLevel { get; set; }
        void LoadData(string path);
    }
}
