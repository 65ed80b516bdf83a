namespace SyroLio.UI
{
    /// <summary>
    /// The controller of a scene, with the presses on its screen.
    /// </summary>
    public abstract class UISceneController : UIController
    {
        private SceneInput _sceneInput;

        public SceneInput SceneInput
        {
            get
            {
                if (_sceneInput == null)
                {
                    _sceneInput = gameObject.AddComponent<SceneInput>();
                }
                return _sceneInput;
            }
        }
    }
}
