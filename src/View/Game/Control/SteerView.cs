/*
 * On-screen steering wheel that turns with a dragged finger and springs back when released.
 * Pointer down records the touch angle and drag events update the touch position. Update turns the
 * change in angle around the wheel's center into rotation, clamped to plus or minus the configured
 * maximum. After the drag ends or the finger lifts, the angle steps back to zero by a fixed amount
 * each frame. Value gives the angle as a fraction of the maximum, and SteerMediator passes it to
 * the car.
 */
using Assets.Scripts.Config;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.View.Game.Control
{
    public class SteerView : EventView, IPointerDownHandler, IPointerUpHandler, IDragHandler, IEndDragHandler
    {
        public float Value
        {
            get
            {
                // Example: with a maximum of 90 and the wheel at -45, Value is -0.5. Update's
                // clamp keeps the result between -1 and 1.
                return _wheelAngle / _maxAngle;
            }
        }

        private float _maxAngle;
        /// <summary>
        /// Degrees removed per frame while returning. It is not scaled by deltaTime, so the return
        /// speed follows the frame rate.
        /// </summary>
        private float _wheelFreeSpeed;

        /// <summary>
        /// Touches within 5 units of the center do not turn the wheel, since the angle there jumps
        /// with tiny movements.
        /// </summary>
        private const float CenterDeadZoneRadius = 5f;
        private RectTransform _wheelRect;
        private float _wheelAngle;
        private float _wheelTempAngle;
        private float _wheelNewAngle;
        private bool _isHold;
        private Vector2 _wheelCenter;
        private Vector2 _touchPos;

        protected override void Start()
        {
            base.Start();

            _wheelRect = GetComponent<RectTransform>();
            // The center is read once here, so the turning math assumes the wheel does not move on
            // screen afterward.
            _wheelCenter = _wheelRect.position;
            _maxAngle = GameConfig.SteerMaxAngle;
            _wheelFreeSpeed = GameConfig.SteerRestoreSpeed * 100f;
        }

        [JetBrains.Annotations.UsedImplicitly]
        private void Update()
        {
            if (_wheelRect == null)
            {
                return;
            }

            if (_isHold)
            {
                // Vector2.Angle is unsigned, 0 to 180 away from straight up, so the side of the
                // center the touch is on decides the sign below.
                _wheelNewAngle = Vector2.Angle(Vector2.up, _touchPos - _wheelCenter);
                if (Vector2.Distance(_touchPos, _wheelCenter) > CenterDeadZoneRadius)
                {
                    // Example: on the right side, a touch moving from 30 to 50 degrees off up adds
                    // 20, a clockwise turn. On the left side the same growth means a
                    // counterclockwise turn, so it is subtracted.
                    if (_touchPos.x > _wheelCenter.x)
                    {
                        _wheelAngle += _wheelNewAngle - _wheelTempAngle;
                    }
                    else
                    {
                        _wheelAngle -= _wheelNewAngle - _wheelTempAngle;
                    }
                }

                if (_wheelAngle > _maxAngle)
                {
                    _wheelAngle = _maxAngle;
                }
                else if (_wheelAngle < -_maxAngle)
                {
                    _wheelAngle = -_maxAngle;
                }

                // This runs even inside the dead zone, so the next frame's change starts from the
                // current touch and no jump builds up.
                _wheelTempAngle = _wheelNewAngle;
            }
            else if (!Mathf.Approximately(0f, _wheelAngle))
            {
                float deltaAngle = _wheelFreeSpeed;

                // When less than one step remains, the angle snaps to zero so the wheel does not
                // overshoot past center.
                if (Mathf.Abs(deltaAngle) > Mathf.Abs(_wheelAngle))
                {
                    _wheelAngle = 0;
                    return;
                }

                if (_wheelAngle > 0)
                {
                    _wheelAngle -= deltaAngle;
                }
                else
                {
                    _wheelAngle += deltaAngle;
                }
            }

            // The sign is flipped because a positive z rotation in Unity turns counterclockwise,
            // while a positive wheel angle should show as a clockwise turn.
            _wheelRect.localEulerAngles = new Vector3(_wheelRect.localEulerAngles.x, _wheelRect.localEulerAngles.y, -_wheelAngle);
        }

        public void OnPointerDown(PointerEventData data)
        {
            data.Use();
            _isHold = true;

            _touchPos = data.position;
            // This starting angle is the reference for the first frame's change, so the wheel does
            // not jump to the touch point.
            _wheelTempAngle = Vector2.Angle(Vector2.up, data.position - _wheelCenter);
        }

        public void OnDrag(PointerEventData data)
        {
            data.Use();
            _touchPos = data.position;
        }

        public void OnEndDrag(PointerEventData data)
        {
            data.Use();
            _isHold = false;
        }

        public void OnPointerUp(PointerEventData data)
        {
            data.Use();
            _isHold = false;
        }
    }
}
