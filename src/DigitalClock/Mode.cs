namespace DigitalClock
{
    /// <summary>
    /// Time mode of the clock: American shows 12 hours with the "A" or "P" sign,
    /// European shows 24 hours.
    /// </summary>
    public enum Mode
    {
        American,
        European
    }
}
