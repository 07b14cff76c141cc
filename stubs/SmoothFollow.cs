// Stand-in for Unity's standard asset SmoothFollow, not the asset itself: its two fields, and no camera follows.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public float distance = 10f;
        public float height = 5f;
    }
}
