namespace Quaretix.InShop.Designer.GUI
{
    /// <summary>
    /// How a WarningPanel shows a message: its colours and image. The higher value goes first
    /// among the panel's messages; Custom: colours set by hand.
    /// </summary>
    public enum WarningPanelStyle
    {
        Info,
        LightWarning,
        StrongWarning,
        Error,
        Custom
    }
}
