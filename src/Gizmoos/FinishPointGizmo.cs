/*
 * Marks the finish in the Scene view with a red wire box of zero height centred on the object.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Gizmoos
{
    public class FinishPointGizmo : MonoBehaviour
    {
        [UsedImplicitly]
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(transform.position, new Vector3(4, 0, 2));
        }
    }
}
