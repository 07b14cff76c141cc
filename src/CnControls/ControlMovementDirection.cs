/*
 * Flags for the axes a control moves along; Both sets both bits, giving 3.
 */
using System;

namespace CnControls
{
    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }
}
