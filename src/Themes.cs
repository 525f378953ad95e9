namespace StNotepad
{
    /// <summary>The looks a window can take, in the order of the Settings theme box.</summary>
    public enum Themes
    {
        CustomTheme,
        ClassicTheme,
        RoundedGlass,
        GroundedGlass,
        SerpentineSkin,
        WhitishTheme,
        MultitouchGlass
    }
}
