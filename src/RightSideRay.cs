/*
 * Right-hand twin of LeftSideRay: a 60-unit ray cast right each frame scores a near miss when an
 * AI car is within 2 units, and hitting the right wall re-arms it. Unlike the left script, it owns
 * the static near-miss counter, which its Start resets to zero.
 */
using UnityEngine;

public class RightSideRay : MonoBehaviour
{

    private float raycastFloat;
    private int scores;
    public bool isHitOut;
    /// <summary>
    /// Both side-ray scripts increment this, and MiscManager shows it.
    /// </summary>
    public static int NoOfNearMisses;

    // Use this for initialization
    void Start()
    {
        scores= 0;
        isHitOut = false;
        raycastFloat = 0;
        NoOfNearMisses = 0;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.right, out hit, 60))
        {
            if (hit.collider.CompareTag("AICAR"))
            {
                if (!isHitOut && hit.distance <= 2f && hit.distance > 0.02f)
                {
                    isHitOut = true;
                    raycastFloat = (1 - hit.distance);
                    // A hit at 0.25 units gives 0.75, which yields 150 points and raises maxSpeed
                    // by 0.075.
                    scores = (int)(raycastFloat * 200);
					scores =Mathf.Abs( scores );
                    withoutPhyScript.maxSpeed += raycastFloat / 10;
                    scores = scores + PlayerPrefs.GetInt("Score");
                    PlayerPrefs.SetInt("Score", scores);
                    NoOfNearMisses++;
                    MiscManager.isScoreIncrement = true;
                    MiscManager.score = scores;
                }
            }
            if (hit.collider.CompareTag("RightWall"))
            {
                isHitOut = false;
            }
        }
    }
}
