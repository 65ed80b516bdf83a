namespace SyroLio.Core
{
    /// <summary>
    /// Base of the models that scene controllers hand to their views.
    /// </summary>
    public class Observable
    {
    }
}
