/*
 * Turns presses on one Dpad button into the value of a named virtual axis, which CnInputManager
 * sums with other axes of that name. OnEnable registers a fresh axis and OnDisable unregisters it,
 * so Press and TryRelease act on the axis registered while the button is enabled.
 */
using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// One Dpad button: a press sets its axis to AxisMultiplier, and only the pointer that pressed
    /// it can release it.
    /// </summary>
    public class DpadAxis : MonoBehaviour
    {
        public string AxisName;
        public float AxisMultiplier;

        public RectTransform RectTransform { get; private set; }

        private VirtualAxis _virtualAxis;
        /// <summary>
        /// Pointer id of the latest press. A release from any other pointer leaves the axis value
        /// unchanged.
        /// </summary>
        private int _lastPointerId;

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void OnEnable()
        {
            _virtualAxis = new VirtualAxis(AxisName);
            CnInputManager.RegisterVirtualAxis(_virtualAxis);
        }

        private void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(_virtualAxis);
        }

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            _virtualAxis.Value = AxisMultiplier;
            _lastPointerId = pointerId;
        }

        public void TryRelease(int pointerId)
        {
            if (_lastPointerId == pointerId)
            {
                _virtualAxis.Value = 0f;
            }
        }
    }
}
