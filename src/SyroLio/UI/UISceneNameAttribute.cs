using System;

namespace SyroLio.UI
{
    /// <summary>
    /// The name of the scene a controller runs in, which LoadScene loads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UISceneNameAttribute : Attribute
    {
        public UISceneNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
