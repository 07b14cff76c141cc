using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    /// <summary>
    /// A drag from the pressed point sets each allowed axis to the offset over MovementRange, held
    /// within -1 to 1; release sets both to 0.
    /// </summary>
    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public float MovementRange = 50f;
        public string HorizontalAxisName = "Horizontal";
        public string VerticalAxisName = "Vertical";
        public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;

        protected VirtualAxis HorizintalAxis { get; private set; }
        protected VirtualAxis VerticalAxis { get; private set; }

        private Vector2 _pressPosition;

        private void OnEnable()
        {
            HorizintalAxis = new VirtualAxis(HorizontalAxisName);
            VerticalAxis = new VirtualAxis(VerticalAxisName);
            CnInputManager.RegisterVirtualAxis(HorizintalAxis);
            CnInputManager.RegisterVirtualAxis(VerticalAxis);
        }

        private void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(HorizintalAxis);
            CnInputManager.UnregisterVirtualAxis(VerticalAxis);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _pressPosition = eventData.position;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 offset = eventData.position - _pressPosition;
            HorizintalAxis.Value = (JoystickMoveAxis & ControlMovementDirection.Horizontal) != 0 ? Mathf.Clamp(offset.x / MovementRange, -1f, 1f) : 0f;
            VerticalAxis.Value = (JoystickMoveAxis & ControlMovementDirection.Vertical) != 0 ? Mathf.Clamp(offset.y / MovementRange, -1f, 1f) : 0f;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            HorizintalAxis.Value = 0f;
            VerticalAxis.Value = 0f;
        }
    }
}
