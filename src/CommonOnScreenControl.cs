/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CnControls;

public class CommonOnScreenControl : MonoBehaviour 
{
}
