/*
 * Scores near misses on the left: each frame a 60-unit ray cast left that meets an AI car within 2
 * units adds points to the saved Score, raises the shared near-miss count and
 * withoutPhyScript.maxSpeed, and makes MiscManager pop up the total. Only a later ray hit on the
 * left wall re-arms it, so one pass scores once.
 */
using UnityEngine;

public class LeftSideRay : MonoBehaviour
{
    private float raycastFloat;
    private int scores; 
    private bool isHitOut;

    // Use this for initialization
    void Start()
    {
        raycastFloat = 0;
        isHitOut = false;
        scores = 0 ;

    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.left, out hit, 60))
        {
            if (hit.collider.CompareTag("AICAR"))
            {

                if (!isHitOut && hit.distance <= 2f && hit.distance > 0.02f)
                {
                    isHitOut = true;
                    // At 0.5 units this gives 0.5 and 100 points; at 1.5 it gives -0.5, still 100
                    // points after Mathf.Abs, but maxSpeed drops by 0.05.
                    raycastFloat = (1 - hit.distance);

                    scores = (int)(raycastFloat * 200);
                    scores =Mathf.Abs( scores );
                    RightSideRay.NoOfNearMisses++;
                    withoutPhyScript.maxSpeed += raycastFloat / 10;
                    scores = scores + PlayerPrefs.GetInt("Score");
                    PlayerPrefs.SetInt("Score", scores);
                    MiscManager.isScoreIncrement = true;
                    MiscManager.score = scores;
                }
            }
            if (hit.collider.CompareTag("LeftWall"))
            {
                isHitOut = false;
            }

        }
    }
}
