// Stand-in for Easy Touch's MovingJoystick: what a joystick event tells its handlers.
using UnityEngine;

public class MovingJoystick
{
    // -1 to 1 on each axis.
    public Vector2 joystickValue;
}
