/*
 * Option sets for whether clouds alternate direction or drift together, and which axis or circular
 * plane a movement follows.
 */
using UnityEngine;

public enum eCloudFlowBehavior
{
    SwitchLeftRight,
    FlowTheSameWay,
}

public enum eMoveMethod
{
    LeftRight,
    UpDown,
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
    CircularXZ_Clockwise,
    CircularXZ_CounterClockwise,
    CircularYZ_Clockwise,
    CircularYZ_CounterClockwise,
}
