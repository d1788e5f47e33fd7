/*
 * Marks a ramp in the Scene view with a wire sphere whose colour and radius are set per instance
 * in the inspector.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Gizmoos
{
    public class RampGizmo : MonoBehaviour
    {
        public Color color = Color.red;
        public float size = 2f;
        
        [UsedImplicitly]
        private void OnDrawGizmos()
        {
            Gizmos.color = color;
            Gizmos.DrawWireSphere(transform.position, size);
        }

    }
}
