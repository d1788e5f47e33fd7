/*
 * Draws a small green arrow at a road connection point. The shaft runs arrowHeadLength along the
 * object's forward axis, and two strokes of the same length angle back from its tip at
 * arrowHeadAngle degrees.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Gizmoos
{
	public class RoadConnectionGizmo : MonoBehaviour
	{
	
		private float arrowHeadAngle = 30.0f;
		private float arrowHeadLength = 0.2f;
	
		[UsedImplicitly]
		private void OnDrawGizmos()
		{
			Gizmos.color = Color.green;

			Gizmos.DrawRay(transform.position, transform.forward * arrowHeadLength);

			var right = Quaternion.LookRotation(transform.forward) * Quaternion.Euler(0, -180 + arrowHeadAngle, 0) * new Vector3(0, 0, 1);
			var left = Quaternion.LookRotation(transform.forward) * Quaternion.Euler(0, 180 - arrowHeadAngle, 0) * new Vector3(0, 0, 1);

			Gizmos.DrawRay(transform.position + transform.forward * arrowHeadLength, right * arrowHeadLength);
			Gizmos.DrawRay(transform.position + transform.forward * arrowHeadLength, left * arrowHeadLength);
		}


	}
}
