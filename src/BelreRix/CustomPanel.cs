namespace BelreRix
{
    /// <summary>
    /// The panel that the URL filter lays over its lists while they load.
    /// </summary>
    public class CustomPanel : System.Windows.Forms.Panel
    {
    }
}
