/*
 * Generic scene controller. On initialize it creates a fresh TModel and assigns it to the
 * serialized view, so the controller and the view share one model instance.
 */
using UnityEngine;
using SyroLio.Core;
using SyroLio.UI;

namespace NinjaJump.UI
{
	public class SceneControllerWithViewAndModel<TView, TModel> : SceneController where TView : UIViewWithModel<TModel> where TModel : Observable, new()
	{
		#region Fields

		public TModel Model;

		[SerializeField]
		private TView _view;

		#endregion

		public TView View
		{
			get 
			{ 
				return _view; 
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			Model = new TModel();
			// _view must be assigned in the editor, or this line throws NullReferenceException.
			_view.Model = Model;
		}
	}
}
