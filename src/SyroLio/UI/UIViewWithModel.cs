using SyroLio.Core;

namespace SyroLio.UI
{
    /// <summary>
    /// A view of the model its controller hands it.
    /// </summary>
    public abstract class UIViewWithModel<TModel> : UIView where TModel : Observable
    {
        public TModel Model;
    }
}
