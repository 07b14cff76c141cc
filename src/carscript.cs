using UnityEngine;


using CnControls;

public class carscript : MonoBehaviour
{

    /// <summary>
    /// speed sets both the forward creep and the turn rate.
    /// </summary>
    float speed, rightLeft, FwdBwd;
    bool isGrounded;

    [SerializeField]
    Transform[] wheels;

    public GameObject wheelsdust;

    void Start()
    {
        speed = 10f;
        rightLeft = 0f;
        FwdBwd = 0f;
        isGrounded = false;
        wheelsdust.SetActive(false);
    }

    /// <summary>
    /// Grounded only while touching objects tagged "dessert"; other contacts leave the flag
    /// unchanged.
    /// </summary>
    void OnCollisionStay(Collision other)
    {
        if (other.gameObject.CompareTag("dessert"))
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.CompareTag("dessert"))
        {
            isGrounded = false;
        }
    }

    void FixedUpdate()
	{
		rightLeft =  CnInputManager.GetAxis("Horizontal");
        FwdBwd = CnInputManager.GetAxis("Vertical");

        if (isGrounded)
        {

            // A z angle between 170 and 270 degrees counts as flipped, and all movement and
            // steering stop.
            if (transform.eulerAngles.z <= (170f) || transform.eulerAngles.z >= (270))
            {
                wheelsdust.SetActive(true);
                // Moves forward even with no throttle, at speed / 2 units per second, so 5 with
                // speed 10.
                GetComponent<Rigidbody>().MovePosition(transform.localPosition + transform.forward * Time.deltaTime * speed / 2f);

                // A 0.005 dead zone ignores stick noise.
                if (Mathf.Abs(rightLeft) > 0.005)
                {
                    // At full steer the car turns speed × 5, so 50 degrees per second.
                    transform.Rotate(Vector3.up, rightLeft * speed * Time.deltaTime * 5);
                }

                if (Mathf.Abs(FwdBwd) > 0.005)
                {
                    // Throttle pushes along the car's facing.
                    GetComponent<Rigidbody>().AddForce(transform.forward * FwdBwd * Time.deltaTime * speed * 200);
                }

            }
        }
    }
}
