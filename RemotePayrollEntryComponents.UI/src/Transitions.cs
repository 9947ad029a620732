namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// The transition effects CreateTransitionInstance can make.
    /// </summary>
    public enum Transitions
    {
        Dissolve,
        Fade,
        Shape,
        Clock,
        SlideFade,
        Cover,
        Comb,
        Push
    }
}
