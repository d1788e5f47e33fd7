/*
 * On-screen brake pedal. Pointer down sets State true and dispatches Brake true, and pointer up or
 * leaving the pedal sets it false and dispatches Brake false. A repeat in the same state is
 * ignored. Update eases the pedal's rotation toward GameConfig.PedalAngle around x while State is
 * true, and back to zero otherwise.
 */
using Assets.Scripts.Config;
using Assets.Scripts.Event;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Scripts.Enum;

namespace Assets.Scripts.View.Game.Control
{
    public class BrakeView : EventView, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public Transform Pedal;

        public bool State
        {
            get;
            protected set;
        }

        private Vector3 _rotateVector = new Vector3(GameConfig.PedalAngle, 0);
        private Vector3 rotation;

        /// <summary>
        /// Handling rotation
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        private void Update()
        {
            // The Lerp factor is timeScale times PedalRotateSpeed, so the pedal freezes at time
            // scale 0 and snaps to the target when the factor reaches 1.
            Pedal.localEulerAngles = Vector3.Lerp(Pedal.localEulerAngles,
                State ? _rotateVector : Vector3.zero,
                Time.timeScale * GameConfig.PedalRotateSpeed);
        }

        /// <summary>
        /// Triggering brake on
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (State)
            {
                return;
            }

            State = true;

            dispatcher.Dispatch(GameEvent.Brake, State);
        }

        /// <summary>
        /// Triggering brake off
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!State)
            {
                return;
            }

            State = false;

            dispatcher.Dispatch(GameEvent.Brake, State);
        }

        /// <summary>
        /// Triggering brake off
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerExit(PointerEventData eventData)
        {
            // Sliding the finger off the pedal releases the brake, so braking does not stay on.
            if (State)
            {
                OnPointerUp(eventData);
            }
        }
    }
}
