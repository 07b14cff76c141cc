using UnityEngine;

public class TigerRunningScript : StateMachineBehaviour
{

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Moves forward with car index, e.g. car 1 covers 120 units per second.
        animator.GetComponentInParent<Transform>().Translate(Vector3.forward * (1 + PlayerPrefs.GetInt("MyCar")) * 60 * Time.deltaTime);
    }
}
