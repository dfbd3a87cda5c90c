// Stand-in for Easy Touch's EasyButton: the on-screen button events; the host raises them with Press and Release.
public static class EasyButton
{
    public delegate void ButtonDownHandler(string buttonName);
    public delegate void ButtonUpHandler(string buttonName);

    public static event ButtonDownHandler On_ButtonDown;
    public static event ButtonUpHandler On_ButtonUp;

    public static void Press(string buttonName)
    {
        if (On_ButtonDown != null)
            foreach (ButtonDownHandler h in On_ButtonDown.GetInvocationList())
                EasyTouchEvents.Call(() => h(buttonName));
    }

    public static void Release(string buttonName)
    {
        if (On_ButtonUp != null)
            foreach (ButtonUpHandler h in On_ButtonUp.GetInvocationList())
                EasyTouchEvents.Call(() => h(buttonName));
    }
}
