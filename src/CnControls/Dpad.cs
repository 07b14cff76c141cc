/*
 * Routes pointer presses to every axis in DpadAxis whose rectangle contains the press point,
 * passing along the position, the camera and the pointer id. On release, every axis gets that
 * pointer id through TryRelease, whether or not it was pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls 
{
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public DpadAxis[] DpadAxis;

        public Camera CurrentEventCamera { get; set; }

        public void OnPointerDown(PointerEventData eventData) 
        {
            // Keeps the last known camera when this event has no press camera, so the hit test
            // below still has one.
            CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;

            foreach (var axis in DpadAxis) 
            {
                // Overlapping axis rectangles can all be pressed by a single touch.
                if (RectTransformUtility.RectangleContainsScreenPoint(axis.RectTransform, eventData.position, CurrentEventCamera)) 
                {
                    axis.Press(eventData.position, CurrentEventCamera, eventData.pointerId );
                } 
            }
        }

        public void OnPointerUp(PointerEventData eventData) 
        {
            foreach (var axis in DpadAxis)
            {
                axis.TryRelease(eventData.pointerId);
            }
        }
    }
}
