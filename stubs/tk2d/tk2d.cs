// Stand-in for the 2D Toolkit (tk2d) plug-in: a sprite that shows a named sprite at a scale, a text
// mesh whose shown text changes on Commit, and the UI manager component.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string CurrentSpriteName { get; private set; }

    public Vector3 scale { get; set; } = Vector3.one;

    public void SetSprite(string spriteName)
    {
        CurrentSpriteName = spriteName;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = string.Empty;

    /// <summary>
    /// The text as last committed, which is what shows.
    /// </summary>
    public string CommittedText { get; private set; } = string.Empty;

    public void Commit()
    {
        CommittedText = text;
    }
}

public class tk2dUIManager : MonoBehaviour
{
}
