/*
 * Drives the race-mode opponent; in mode 0 Start deactivates it and its countdown object. Each
 * physics step counts time, shows the countdown until delayTime passes, and then moves the car
 * forward. A blocked 20-unit forward ray makes it dodge sideways.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class OpponentCarRaceScript : MonoBehaviour
{

    Vector3 MoveDirection;
    bool canMoveRight, canMoveLeft;
    public Transform Target;
    private float timeCounter;
    public GameObject ForeplayTimer;
    public float delayTime = 7;
    float incrementor;
    // Use this for initialization
    void Awake()
    {

    }
    void Start()
    {
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            gameObject.SetActive(false);
            ForeplayTimer.gameObject.SetActive(false);
        }
        else
        {
            ForeplayTimer.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }
        MoveDirection = Vector3.forward;
        canMoveLeft = canMoveRight = true;
        timeCounter = 0;
        incrementor = 0;
    }

    IEnumerator moveXcar()
    {
        int mynumber = PlayerPrefs.GetInt("MyCar");
        // Speed in units per second is (car index × 0.4 + 3) × (95 + incrementor): car 0 starts at
        // 3 × 95 = 285, and incrementor adds 0.1 per second of physics time.
        transform.Translate(MoveDirection * Time.deltaTime *(mynumber*0.4f+3)* (95+incrementor));
        transform.LookAt(Target.position);
        
        yield return null;
    }

    IEnumerator moveRL() 
    {
        // The code before the first yield runs when the coroutine starts, so the 4-unit dodge at a
        // 0.02 s step is immediate; each restart while the ray stays blocked moves right again and
        // delays the return by another 5 s.
        transform.Translate(Vector3.right * Time.fixedDeltaTime * 200);
        yield return new WaitForSeconds(5f);
        transform.Translate(Vector3.left * Time.fixedDeltaTime * 200);
        yield return new WaitForSeconds(3f);
		yield return null;
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        incrementor+=Time.deltaTime/10;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.forward, out hit, 20))
        {
			if(hit.collider.tag=="AICAR" || hit.collider.tag=="Player")
			{
				// A new sidestep stops the one running, so sidesteps do not stack.
				StopCoroutine("moveRL");
				StartCoroutine("moveRL");
			}
			else
			{
				MoveDirection = Vector3.forward;
			}
			


        }
		timeCounter += Time.fixedDeltaTime;
		if(timeCounter > delayTime)
		{
            ForeplayTimer.SetActive(false);
            StartCoroutine(moveXcar());
		}
		else
		{
            ForeplayTimer.SetActive(true);
            StopCoroutine(moveXcar());
        }

		if(Mathf.Abs(transform.eulerAngles.x)>=0.01f 
			||Mathf.Abs(transform.eulerAngles.y)>=0.01f 
			||Mathf.Abs(transform.eulerAngles.z)>=0.01f) // make car as cap
		{
			
			// LerpAngle with t 1 returns exactly 0, so every axis, including the LookAt from this
			// step, is reset to zero.
			float _x = Mathf.LerpAngle(transform.eulerAngles.x,0,1f);
			float _y = Mathf.LerpAngle(transform.eulerAngles.y, 0, 1f);
			float _z = Mathf.LerpAngle(transform.eulerAngles.z, 0, 1f);
			transform.eulerAngles = new Vector3(_x, _y, _z);
        }
		
		
	}
}
