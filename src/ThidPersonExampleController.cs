/*
 * Moves a CharacterController with the Horizontal and Vertical input axes relative to the main
 * camera. Each frame it turns the stick into a flat, unit-length direction, faces the character
 * along it, adds gravity and moves.
 */
using CnControls;
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class ThidPersonExampleController : MonoBehaviour
{
    public float MovementSpeed = 10f;

    private Transform _mainCameraTransform;
    private Transform _transform;
    private CharacterController _characterController;

    private void OnEnable()
    {
        // Camera.main must exist when the component is enabled.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
    }

    public void Update()
    {
        var input = new Vector3(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
        var inputVelocity = Vector3.zero;

        // Below this threshold the input counts as idle, so the character keeps its facing and
        // gets no horizontal motion.
        if (input.sqrMagnitude > 0.001f)
        {
            inputVelocity = _mainCameraTransform.TransformDirection(input);
            inputVelocity.y = 0;
            // Normalizing makes horizontal speed 1 unit per second, whatever the stick magnitude.
            inputVelocity.Normalize();

            _transform.forward = inputVelocity;
        }

        // Gravity is applied as a constant velocity each frame and does not accumulate, because
        // inputVelocity is rebuilt every Update.
        inputVelocity += Physics.gravity;

        _characterController.Move(inputVelocity * Time.deltaTime);
    }
}
