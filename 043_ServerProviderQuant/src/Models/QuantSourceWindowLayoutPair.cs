namespace Server.Provider.Quant.Models
{
    /// <summary>
    /// The Quant source window and the layout content it is shown in, handed to the presenter
    /// once the splash screen of a source instance has been initiated.
    /// </summary>
    public class QuantSourceWindowLayoutPair
    {
    }
}
