/*
 * Draws a checkpoint in the Scene view as a yellow wire box with a two-stroke arrowhead pointing
 * along the object's forward axis.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Gizmoos
{
    public class CheckPointGizmo : MonoBehaviour
    {
        [UsedImplicitly]
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(transform.position, new Vector3(4, 2, 2));


            var dotPos = transform.position;
            dotPos.z -= 0.4f;

            var forward = transform.forward;

            const float Length = 1.4f;
            float ArrowHeadAngle = 30;

            // Rotating the backward unit vector by 30° either way gives the two strokes. Each is
            // 1.4 units long, starting one unit forward of a point shifted 0.4 along world z.
            var right = Quaternion.LookRotation(forward) * Quaternion.Euler(0, -180 + ArrowHeadAngle, 0) * new Vector3(0, 0, 1);
            var left = Quaternion.LookRotation(forward) * Quaternion.Euler(0, 180 - ArrowHeadAngle, 0) * new Vector3(0, 0, 1);

            Gizmos.DrawRay(dotPos + forward, right * Length);
            Gizmos.DrawRay(dotPos + forward, left * Length);
        }
    }
}
