/*
 * Round-trips player progress through the local save service: one model is saved, then a second
 * service with its own dispatcher loads the file and must report data ready and return the same
 * coins, level index, vehicle and star count.
 */
using System.IO;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Service.BackEnd;
using strange.extensions.dispatcher.eventdispatcher.impl;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveTests
    {
        [Fact]
        public void SavedProgressLoadsBackInTheNextSession()
        {
            // A random folder under the temp path keeps this save apart from files left by other
            // runs.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var player = new PlayerModel { dispatcher = new EventDispatcher() };
            player.Reset();
            player.Coin = 250;
            player.LastLevelIndex = 3;
            player.AddVehicle(new VehicleStateVo(2));
            player.AddResult(new LevelResultVo(1) { StarCount = 2 });
            new LocalSaveService { dispatcher = new EventDispatcher() }.SaveGame(player);

            var dispatcher = new EventDispatcher();
            var ready = false;
            // The listener is added before LoadData so the DataReady event from loading is caught
            // and ready can be asserted right after.
            dispatcher.AddListener(BackEndEvent.DataReady, () => ready = true);
            var service = new LocalSaveService { dispatcher = dispatcher };
            // The loaded data is read through GetData after a template model is set.
            service.SetTemplate(new PlayerModel());
            service.LoadData();

            var loaded = service.GetData<PlayerModel>();
            Assert.True(ready);
            Assert.Equal(250, loaded.Coin);
            Assert.Equal(3, loaded.LastLevelIndex);
            Assert.NotNull(loaded.GetVehicleById(2));
            Assert.Equal(2, loaded.Results[0].StarCount);
        }
    }
}
