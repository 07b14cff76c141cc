/*
 * Empty component with no fields or methods; adding it adds no behaviour.
 */
using UnityEngine;

public class EngPointScript : MonoBehaviour
{
}
