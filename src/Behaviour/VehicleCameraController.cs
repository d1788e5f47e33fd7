/*
 * The level camera's driving view: it follows Target from behind (Follow) or from above (Top),
 * looking at it.
 */
using Assets.Scripts.Enum;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Behaviour
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform Target;
        public CameraMode Mode;
        public Vector3 FollowOffset = new Vector3(0f, 3f, -8f);
        public Vector3 TopOffset = new Vector3(0f, 20f, -1f);

        [UsedImplicitly]
        private void LateUpdate()
        {
            if (Target == null)
            {
                return;
            }
            transform.position = Target.position + (Mode == CameraMode.Top ? TopOffset : FollowOffset);
            transform.LookAt(Target.position);
        }
    }
}
