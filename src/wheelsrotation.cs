using UnityEngine;

/// <summary>
/// Empty Start and Update; the component does nothing.
/// </summary>
public class wheelsrotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
