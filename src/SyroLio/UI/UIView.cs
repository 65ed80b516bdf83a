namespace SyroLio.UI
{
    /// <summary>
    /// What a controller shows.
    /// </summary>
    public abstract class UIView : MGComponent
    {
    }
}
