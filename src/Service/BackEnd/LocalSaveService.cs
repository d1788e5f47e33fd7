/*
 * Keeps the save on this device, in PlayerPrefs under the bundle identifier, as JSON. Login
 * answers LoggedIn at once. LoadData reads the save, or takes the template when there is none,
 * and answers DataReady. SaveGame writes the player model back.
 */
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using UnityEngine;

namespace Assets.Scripts.Service.BackEnd
{
    public class LocalSaveService : IBackEndService
    {
        // The dispatcher is no part of the save; a loaded model gets a dispatcher of its own,
        // since its Coin setter dispatches.
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        if (info.Type == typeof(PlayerModel))
                        {
                            info.CreateObject = () => new PlayerModel { dispatcher = new EventDispatcher() };
                        }
                        for (var i = info.Properties.Count - 1; i >= 0; i--)
                        {
                            if (info.Properties[i].PropertyType == typeof(IEventDispatcher))
                            {
                                info.Properties.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        };

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        private IPlayerModel _template;
        private object _data;

        private static string SaveKey
        {
            get { return Application.bundleIdentifier; }
        }

        public void SetTemplate(IPlayerModel template)
        {
            _template = template;
        }

        public void Login()
        {
            dispatcher.Dispatch(BackEndEvent.LoggedIn);
        }

        public void LoadData()
        {
            _data = PlayerPrefs.HasKey(SaveKey)
                ? JsonSerializer.Deserialize<PlayerModel>(PlayerPrefs.GetString(SaveKey), Options)
                : _template;
            dispatcher.Dispatch(BackEndEvent.DataReady);
        }

        public T GetData<T>()
        {
            return (T)_data;
        }

        public void SaveGame(IPlayerModel player)
        {
            PlayerPrefs.SetString(SaveKey, JsonSerializer.Serialize((PlayerModel)player, Options));
            PlayerPrefs.Save();
        }
    }
}
