public static class UserConfig
{
    public static bool Vibration = true;
    public static bool LocalNotifications = true;
}
