/*
 * Each frame rotates OriginTransform about its own up axis by the Horizontal input, so full input
 * at the default speed of 15 turns 15 degrees per second.
 */
using CnControls;
using UnityEngine;

namespace Examples.Scenes.TouchpadCamera
{
    public class RotateCamera : MonoBehaviour
    {
        public Transform OriginTransform;
        public float RotationSpeed = 15f;

        public void Update()
        {
            var horizintalAxis = CnInputManager.GetAxis("Horizontal");
            OriginTransform.Rotate(Vector3.up, horizintalAxis * Time.deltaTime * RotationSpeed);
        }
    }
}
