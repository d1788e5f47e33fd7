/*
 * Holds the player's saved progress: coins, level results, owned vehicles keyed by id, selected
 * car, last level index, settings and reward data. Coin changes go through the Coin property,
 * which dispatches CoinChanged with the new total whenever the value actually changes, and
 * spending also requests the CashOut sound. Reset runs after injection, restores defaults and
 * takes the settings language from the device culture when SmartLocalization supports it.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model.Vo;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace Assets.Scripts.Model
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PlayerModel:IPlayerModel
    {
        /// <summary>
        /// The dispatcher is excluded from serialization and injected at runtime. Any real Coin
        /// change needs it to be set.
        /// </summary>
        [NonSerialized]
        private IEventDispatcher _dispatcher;
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher
        {
            get { return _dispatcher; }
            set { _dispatcher = value; }
        }

        public List<LevelResultVo> Results { get; set; }
        public int HardCurrency { get; set; }

        public Dictionary<int, VehicleStateVo> VehicleMap { get; set; }

        public int LastLevelIndex { get; set; }
        public int SelectedCarId { get; set; }

        public SettingsVo Settings { get; set; }

        public int FailCount { get; set; }
        public int AveragePoint { get; set; }
        public int TotalGainedCoin { get; set; }
        public int TotalGainedDiamond { get; set; }
        public int Level { get; set; }
        private int _coin;
        public int Coin { 
            get { return _coin; }
            set
            {
                // An equal value returns early, so a no-op assignment fires no CoinChanged.
                if (_coin == value)
                {
                    return;
                }
                _coin = value;
                dispatcher.Dispatch(GameEvent.CoinChanged, _coin);
            }
        }

        public bool PurchaseAvailable(int totalVehicleCount)
        {
            // True while fewer vehicles are owned than the given total; for example, 3 owned of 5
            // returns true.
            return VehicleMap.Count < totalVehicleCount;
        }

        public bool HasCash(int amount)
        {
            return Coin >= amount;
        }

        /// <summary>
        /// Spends only when the balance covers the amount. With 100 coins, CashOut(120) returns
        /// false and changes nothing, while CashOut(80) leaves 20, fires CoinChanged and plays
        /// CashOut.
        /// </summary>
        public bool CashOut(int amount)
        {
            if(Coin>=amount)
            {
                Coin -= amount;
                dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.CashOut);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deducts unconditionally, so the balance can go negative; for example, 50 − 80 leaves
        /// −30.
        /// </summary>
        public void CashOutWithDebt(int amount)
        {
            Coin -= amount;
            dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.CashOut);

        }

        /// <summary>
        /// Returns true whatever the amount; adding plays no sound.
        /// </summary>
        public bool CashIn(int amount)
        {
            Coin += amount;
            return true;
        }

        public void AddVehicle(VehicleStateVo status)
        {
            // An existing entry with the same id is replaced, so each id is held once.
            if (VehicleMap.ContainsKey(status.Id))
            {
                VehicleMap[status.Id] = status;
            }
            else
            {
                VehicleMap.Add(status.Id, status);
            }
        }

        public VehicleStateVo GetVehicleById(int id)
        {
            // Returns null for a vehicle the player does not own.
            return VehicleMap.ContainsKey(id) ? VehicleMap[id] : null;
        }

        public void ClearVehicles()
        {
            VehicleMap.Clear();
        }

        [PostConstruct]
        public void OnPostConstruct()
        {
            Reset();
        }

        public void Reset()
        {
            Results=new List<LevelResultVo>();
            VehicleMap=new Dictionary<int, VehicleStateVo>();
            LastLevelIndex = 0;
            Coin = 0;
            SelectedCarId = 1;

            // English is kept when the device culture is unsupported, and SelectedCarId defaults
            // to 1.
            var lang = "en";

            RewardData = new Reward.RewardUserData();

            var cultureInfo = SmartLocalization.LanguageManager.Instance.GetDeviceCultureIfSupported();
            if (cultureInfo != null)
            {
                lang = cultureInfo.languageCode;
            }
            Settings = new SettingsVo{ControllerType = ControlType.A,Language = lang,Volume = 1f,Music = 1f,Quality = 1, ShowRateUs = true,CameraMode = CameraMode.Follow};
        }

        public void AddResult(LevelResultVo newResult)
        {
            // Results sit at level index minus one, so level 1 is slot 0. A result whose slot
            // exists replaces it only with more stars; otherwise it is appended. For example, with
            // 2 results stored, index 2 replaces slot 1 only on a higher StarCount, and index 3
            // appends to slot 2.
            if (Results.Count != 0 && Results.Count > newResult.Index - 1)
            {
                if (Results[newResult.Index - 1].StarCount < newResult.StarCount)
                {
                    Results[newResult.Index - 1] = newResult;
                }
            }
            else
            {
                Results.Add(newResult);
            }
        }

        public Reward.RewardUserData RewardData { get; set; }
    }
}
