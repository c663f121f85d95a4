namespace SelnoTix.Legacy
{
    /// <summary>
    /// The nCmdShow values of the user32 ShowWindow function.
    /// </summary>
    public enum ShowWindowConstants
    {
        SW_HIDE = 0, SW_SHOWNORMAL = 1, SW_SHOWMINIMIZED = 2, SW_SHOWMAXIMIZED = 3, SW_SHOWNOACTIVATE = 4, SW_SHOW = 5,
        SW_MINIMIZE = 6, SW_SHOWMINNOACTIVE = 7, SW_SHOWNA = 8, SW_RESTORE = 9, SW_SHOWDEFAULT = 10, SW_FORCEMINIMIZE = 11
    }
}
