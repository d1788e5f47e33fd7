/*
 * Draws the start point in the Scene view as a green wire box of zero height, with an arrowhead
 * showing the object's forward direction.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Gizmoos
{
    public class StartPointGizmo : MonoBehaviour
    {

        [UsedImplicitly]
        private void OnDrawGizmos()
        {
	
            Gizmos.color = Color.green;
            Gizmos.DrawWireCube(transform.position, new Vector3(4, 0, 2));

            var dotPos = transform.position;
            dotPos.z -= 0.4f;

            var forward = transform.forward;

            const float Length = 1.4f;
            float ArrowHeadAngle = 30;

            // The strokes are the backward vector turned 30° each way, each 1.4 units long from
            // one unit ahead of a point moved 0.4 along world z.
            var right = Quaternion.LookRotation(forward) * Quaternion.Euler(0, -180 + ArrowHeadAngle, 0) * new Vector3(0, 0, 1);
            var left = Quaternion.LookRotation(forward) * Quaternion.Euler(0, 180 - ArrowHeadAngle, 0) * new Vector3(0, 0, 1);

            Gizmos.DrawRay(dotPos + forward, right * Length);
            Gizmos.DrawRay(dotPos + forward, left * Length);
        }
    }

}
