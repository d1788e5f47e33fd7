/*
 * Drives one level through the command host: pausing must bring up the pause screen, resuming must
 * bring back the HUD, and after a five-second wait the camera button must switch the vehicle
 * camera to top mode.
 */
using Assets.Scripts.Behaviour;
using Assets.Scripts.Enum;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PauseTests
    {
        [Fact]
        public void PauseResumeAndTheCameraDuringALevel()
        {
            Game.Start();
            Game.Play(1);

            Host.Run("click HudScreenView OnPauseClick");
            Assert.NotNull(GameObject.Find("PauseScreen"));
            Host.Run("click PauseScreenView OnResumeClick");
            Assert.NotNull(GameObject.Find("HudScreen"));

            Host.Wait(5f);
            Host.Run("click HudScreenView OnChangeCameraClick");
            Assert.Equal(CameraMode.Top, Camera.main.GetComponent<VehicleCameraController>().Mode);
        }
    }
}
