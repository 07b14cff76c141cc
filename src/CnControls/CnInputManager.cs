using System.Collections.Generic;

namespace CnControls
{
    /// <summary>
    /// The on-screen controls' input: an axis reads as the sum of the registered virtual axes of
    /// its name, and 0 when none is registered.
    /// </summary>
    public static class CnInputManager
    {
        private static readonly List<VirtualAxis> VirtualAxes = new List<VirtualAxis>();

        public static float GetAxis(string axisName)
        {
            float sum = 0f;
            foreach (var axis in VirtualAxes)
            {
                if (axis.Name == axisName)
                {
                    sum += axis.Value;
                }
            }
            return sum;
        }

        public static void RegisterVirtualAxis(VirtualAxis virtualAxis)
        {
            VirtualAxes.Add(virtualAxis);
        }

        public static void UnregisterVirtualAxis(VirtualAxis virtualAxis)
        {
            VirtualAxes.Remove(virtualAxis);
        }
    }
}
