public static class TimeUtils
{
    /// <summary>
    /// This formats the whole seconds left as "mm:ss", so 75.6 gives "01:15".
    /// </summary>
    public static string GetFormatCountDownStr(double seconds)
    {
        int wholeSeconds = (int)seconds;
        return string.Format("{0:00}:{1:00}", wholeSeconds / 60, wholeSeconds % 60);
    }
}
