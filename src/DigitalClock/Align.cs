namespace DigitalClock
{
    /// <summary>
    /// Horizontal position of the indicators on the clock. Left comes first, so a Resize raised
    /// before the constructor has set the alignment and counts never reaches Stretch, which
    /// divides by the count of indicators.
    /// </summary>
    public enum Align
    {
        Left,
        Center,
        Stretch
    }
}
