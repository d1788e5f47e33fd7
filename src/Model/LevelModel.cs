/*
 * Loads the level table from a CSV text asset under Resources/Data and tracks the current level.
 * LoadData builds LevelList from the rows. Setting CurrentLevelIndex then picks CurrentLevel from
 * that list, counting indices from 1.
 */
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.Entity;
using Assets.Scripts.Model.Vo;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public class LevelModel : ILevelModel
    {
        private int _index;
        public LevelVo CurrentLevel { get; private set; }

        public int CurrentLevelIndex
        {
            get { return _index; }
            set
            {
                // The index is 1-based, so setting 3 selects LevelList[2]. Negative values are
                // raised to 0, and CurrentLevel changes only for an index from 1 to the count
                // of LevelList. LoadData must have run first, since LevelList is null until then.
                if (_index == value)
                {
                    return;
                }
                _index = value;
                if (_index<0)
                {
                    _index = 0;
                }

                if (_index>0 && LevelList.Count>=_index)
                {
                    CurrentLevel = LevelList[_index-1];
                }
            }
        }

        public List<LevelVo> LevelList { get; set; }
        public LevelView LevelView { get; set; }
        public bool UnlockLevel { get; set; }

        public void LoadData(string path)
        {
            LevelList=new List<LevelVo>();
            var textAsset = Resources.Load("Data/" + path) as TextAsset;
            
            // A missing asset leaves LevelList empty rather than null.
            if (textAsset != null)
            {
                // Row 0 is a header and is skipped. Fields are split on commas, so no field can
                // contain one.
                string[] lines = textAsset.text.Split("\n"[0]);
                for (var i = 1; i < lines.Length; i++)
                {
                    var line = lines[i].Trim().Split(',');

                    if (line[0] == string.Empty)
                    {
                        continue;
                    }

                    // Columns in order are id, bundle number, best time, good time, environment,
                    // success coins, collectable coins, perfect bonus coins and checkpoint count.
                    // The bundle number is stored with a level prefix, so 5 becomes level5. Quote
                    // characters are stripped from both times, and a row with fewer than nine
                    // fields or a non-numeric number throws.
                    var level = new LevelVo
                    {
                        Id = int.Parse(line[0]),
                        Bundle = "level" +line[1],
                        BestTime = float.Parse(line[2].Replace("\"", string.Empty).Replace(",", "."), CultureInfo.InvariantCulture),
                        GoodTime = float.Parse(line[3].Replace("\"", string.Empty).Replace(",", "."), CultureInfo.InvariantCulture),
                        Enviroment = line[4],
                        SuccessCoinCount = int.Parse(line[5]),
                        CollectableCoinCount = int.Parse(line[6]),
                        PerfectBonusCoinCount = int.Parse(line[7]),
                        CheckPointCount=int.Parse(line[8])

                    };

                    LevelList.Add(level);
                }
            }

            
        }
    }
}
