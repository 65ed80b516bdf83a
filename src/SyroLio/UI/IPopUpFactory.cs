namespace SyroLio.UI
{
    /// <summary>
    /// Builds the pop-ups that controllers open; the app hands one to UIController at start.
    /// </summary>
    public interface IPopUpFactory
    {
        T CreateInstance<T>(UIController parentController) where T : UIPopUpController;
    }
}
