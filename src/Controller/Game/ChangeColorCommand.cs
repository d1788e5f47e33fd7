/*
 * Looks up the vehicle's first child MeshRenderer and the main texture of its first material as a
 * Texture2D, logging a warning and returning early when either one is missing.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.View.Panel;
using SmartLocalization;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class ChangeColorCommand : EventCommand
    {
        [Inject]
        public IVehicleModel vehicleModel { get; set; }
        [Inject]
        public IPlayerModel playerModel { get; set; }
        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void Execute()
        {
            var renderer = vehicleModel.Vehicle.GetComponentInChildren<MeshRenderer>();
            if (renderer == null)
            {
                Debug.LogWarning("Renderer null on ChangeColorCommand!");
                return;
            }
            // The as cast yields null when the main texture is not a Texture2D, such as a
            // RenderTexture, and that case is treated the same as having no texture.
            var texture = renderer.materials[0].mainTexture as Texture2D;
            if (texture == null)
            {
                Debug.LogWarning("Texture null on ChangeColorCommand!");
                return;
            }
        }
    }
}
