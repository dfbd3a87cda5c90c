// Stand-in for Easy Touch's EasyJoystick: the on-screen joystick events; the host raises them with Move and EndMove.
using UnityEngine;

public static class EasyJoystick
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveEndHandler On_JoystickMoveEnd;

    public static void Move(Vector2 value)
    {
        MovingJoystick move = new MovingJoystick { joystickValue = value };
        if (On_JoystickMove != null)
            foreach (JoystickMoveHandler h in On_JoystickMove.GetInvocationList())
                EasyTouchEvents.Call(() => h(move));
    }

    public static void EndMove()
    {
        MovingJoystick move = new MovingJoystick { joystickValue = new Vector2(0f, 0f) };
        if (On_JoystickMoveEnd != null)
            foreach (JoystickMoveEndHandler h in On_JoystickMoveEnd.GetInvocationList())
                EasyTouchEvents.Call(() => h(move));
    }
}

// Calls one handler; an exception it throws is logged and the other handlers still run, as a
// message's exception is in the engine.
static class EasyTouchEvents
{
    internal static void Call(System.Action handler)
    {
        try { handler(); }
        catch (System.Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
    }
}
