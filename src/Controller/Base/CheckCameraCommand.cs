/*
 * Chooses the world camera for the screen canvas from the cameras in the scene. If an object named
 * GarageCamera or RouteCamera is found, the canvas gets no world camera; otherwise it uses the
 * Camera component on the object named LevelCamera.
 */
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Base
{
    public class CheckCameraCommand : EventCommand
    {
        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void Execute()
        {
            // GameObject.Find matches active objects by name only, so an inactive GarageCamera
            // counts as absent.
            var garageCamera = GameObject.Find("GarageCamera");
            if (garageCamera != null)
            {
                screenModel.Canvas.worldCamera = null;
                return;
            }
            var routeCamera = GameObject.Find("RouteCamera");
            if (routeCamera != null)
            {
                screenModel.Canvas.worldCamera = null;
                return;
            }
            screenModel.Canvas.worldCamera = GameObject.Find("LevelCamera").GetComponent<Camera>();
        }
    }
}
