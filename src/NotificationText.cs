/*
 * Shows a text mesh that grows from its starting scale to _maxScale in a linear iTween and then
 * hides it again. Start must run before OnPlay so the base scale is recorded.
 */
using UnityEngine;

public class NotificationText : MonoBehaviour {

    private Vector3 _startSize;

    [SerializeField] private tk2dTextMesh _textMesh;

    private float _maxScale = 0.003f;
    [SerializeField] private float _speed = 0.7f;

    public void Start ()
    {

        _textMesh.renderer.enabled = false;

    	_startSize = transform.localScale;

    }

    public void OnPlay (string notificationText, float speed)
    {

        _speed = speed;

        _textMesh.renderer.enabled = true;

        transform.localScale = _startSize;
                
        _textMesh.text = notificationText;
        _textMesh.Commit();

        ScaleTextUp();
    }

    private void ScaleTextUp ()
    {
        // iTween calls OnEnd by name when the tween completes, so renaming it stops the text from
        // hiding.
        iTween.ScaleTo(gameObject, iTween.Hash("x", _maxScale, "y", _maxScale, "z", _maxScale, 
            "time", _speed, "oncomplete", "OnEnd", "transition", "linear"));
    }

    private void OnEnd ()
    {
        _textMesh.renderer.enabled = false;
    }

}
