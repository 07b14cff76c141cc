/*
 * Serializable choice of which wheels a vehicle drives: rear, front or all.
 */
using UnityEngine;

[System.Serializable]
public enum DriveType
{
    RearWheelDrive,
    FrontWheelDrive,
    AllWheelDrive
}
