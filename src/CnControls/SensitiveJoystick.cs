/*
 * Runs the base joystick drag, then reshapes each axis value through SensitivityCurve. It applies
 * the curve to the value's magnitude and then restores the sign, so the curve only needs its
 * positive half.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    // Same simple joystick but with sensitivity around axis. Use SensitivityCurve to setup sensitivity
    public class SensitiveJoystick : SimpleJoystick
    {
        /// <summary>
        /// Default curve is a straight line from (0,0) to (1,1) with slope 1, so values pass
        /// through unchanged.
        /// </summary>
        public AnimationCurve SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
    
        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);

            float horizintaValue = HorizintalAxis.Value;
            float verticalValue = VerticalAxis.Value;

            // Mathf.Sign(0) is 1, so a zero value becomes Evaluate(0), which is 0 on the default
            // curve; -0.5 becomes -Evaluate(0.5).
            float horizontalSign = Mathf.Sign(horizintaValue);
            float verticalSign = Mathf.Sign(verticalValue);

            HorizintalAxis.Value = horizontalSign * SensitivityCurve.Evaluate(horizontalSign * horizintaValue);
            VerticalAxis.Value = verticalSign * SensitivityCurve.Evaluate(verticalSign * verticalValue);
        }
    }
}
