using EVP;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void ThePedalsTheWheelTheTiltAndTheKeysDriveTheCar()
        {
            Game.Start();
            Game.Play(1);
            var car = GameObject.FindGameObjectWithTag("Player").GetComponent<VehicleController>();

            Host.Run("click ReverseView OnPointerDown");
            Assert.Equal(-1f, car.throttleInput);
            Host.Run("click ReverseView OnPointerUp");
            Host.Run("click ThrottleView OnPointerDown");
            Assert.Equal(1f, car.throttleInput);
            Host.Run("click ThrottleView OnPointerUp");
            Host.Run("key S down");
            Assert.Equal(-1f, car.throttleInput);
            Host.Run("click BrakeView OnPointerDown");
            Assert.Equal(1f, car.brakeInput);
            Host.Run("click BrakeView OnPointerUp");
            Host.Run("key Space down");
            Assert.Equal(1f, car.brakeInput);

            // A touch above the wheel's center dragged to its right turns it a quarter.
            Host.Run("click SteerView OnPointerDown 0 100");
            Host.Run("click SteerView OnDrag 100 0");
            Assert.Equal(0.75f, car.steerInput);
            // Let go, it springs back; a tap on the way, with no drag, lets it go on to center.
            Host.Run("click SteerView OnEndDrag");
            Host.Run("click SteerView OnPointerDown 100 0");
            Host.Run("click SteerView OnPointerUp");
            Assert.Equal(0f, car.steerInput);
            Host.Run("key A down");
            Assert.Equal(-1f, car.steerInput);

            // Tilt steering is chosen in the settings during the level.
            Host.Run("click HudScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnControlsClick");
            Host.Run("click SelectControlScreenView OnTypeBClick");
            Host.Run("click SettingsScreenView OnBackClick");
            Host.Run("click PauseScreenView OnResumeClick");
            Host.Run("key A up");
            Host.Run("tilt 0.35 0 0");
            Assert.Null(GameObject.Find("Steer"));
            Assert.Equal(0.5f, car.steerInput, 3);
            Host.Run("key D down");
            Assert.Equal(1f, car.steerInput);
        }
    }
}
