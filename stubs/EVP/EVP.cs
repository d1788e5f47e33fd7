/*
 * Plain stand-in for the Edy's Vehicle Physics components the game drives: they keep the inputs
 * they are given.
 */
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float steerInput;
        public float throttleInput;
        public float brakeInput;
    }

    public class VehicleAudio : MonoBehaviour
    {
    }
}
