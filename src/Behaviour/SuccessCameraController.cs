/*
 * The level camera's view after a finish: while enabled it circles Target at Distance and Height,
 * Speed degrees a second, looking at it.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Behaviour
{
    public class SuccessCameraController : MonoBehaviour
    {
        public Transform Target;
        public float Distance = 8f;
        public float Height = 3f;
        public float Speed = 30f;

        private float _angle;

        [UsedImplicitly]
        private void LateUpdate()
        {
            if (Target == null)
            {
                return;
            }
            _angle += Speed * Time.deltaTime * Mathf.Deg2Rad;
            transform.position = Target.position + new Vector3(Mathf.Sin(_angle) * Distance, Height, Mathf.Cos(_angle) * Distance);
            transform.LookAt(Target.position);
        }
    }
}
