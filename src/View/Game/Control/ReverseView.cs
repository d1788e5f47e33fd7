/*
 * Touch pedal for reverse. Pointer down sets State and dispatches Reverse true; pointer up, or the
 * pointer leaving the pedal, clears it and dispatches false. Each frame the pedal graphic eases
 * toward its pressed or rest angle. ReverseMediator reads State every frame.
 */
using Assets.Scripts.Config;
using Assets.Scripts.Event;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.View.Game.Control
{
    public class ReverseView : EventView, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public Transform Pedal;

        public bool State { get; protected set; }

        private readonly Vector3 _rotateVector = new Vector3(GameConfig.PedalAngle, 0f);

        [JetBrains.Annotations.UsedImplicitly]
        private void Update()
        {
            // The Lerp factor scales with Time.timeScale, so at timeScale 0 the pedal holds its
            // pose. Lerp clamps the factor, so a value of 1 or more snaps the pedal to its target.
            Pedal.localEulerAngles = Vector3.Lerp(Pedal.localEulerAngles, State ? _rotateVector : Vector3.zero,
                Time.timeScale * GameConfig.PedalRotateSpeed);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // The guard stops a repeated press from dispatching a second Reverse true, so
            // listeners get one event per press.
            if (State)
            {
                return;
            }

            State = true;

            dispatcher.Dispatch(GameEvent.Reverse, State);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!State)
            {
                return;
            }

            State = false;

            dispatcher.Dispatch(GameEvent.Reverse, State);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Leaving the pedal area counts as a release, so the pedal does not stay pressed while
            // the finger rests elsewhere.
            if (State)
            {
                OnPointerUp(eventData);
            }
        }
    }
}
