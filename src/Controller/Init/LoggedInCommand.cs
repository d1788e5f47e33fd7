/*
 * Runs after login. It moves save data stored under the legacy key to the key named after the
 * application bundle identifier, then asks the back end to load data.
 */
using Assets.Scripts.Service.BackEnd;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Init
{
    public class LoggedInCommand : EventCommand
    {
        [Inject]
        public IBackEndService backEndService { get; set; }

        public override void Execute()
        {
            var saveName = "hillClimbRaceSave";
            // The migration happens only when the legacy key exists, and the legacy key is deleted
            // afterwards, so it runs at most once per device.
            if (PlayerPrefs.HasKey(saveName))
            {
                PlayerPrefs.SetString(Application.bundleIdentifier, PlayerPrefs.GetString(saveName));
                PlayerPrefs.DeleteKey(saveName);
                PlayerPrefs.Save();

                Debug.LogWarning("Player Data key conversion made!!");
            }

            // Loading comes after the migration so the copied value is already stored when the
            // data is read.
            backEndService.LoadData();
        }
    }
}
