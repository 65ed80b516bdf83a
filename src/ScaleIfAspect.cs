/*
 * At start, scales this object uniformly to _scale when screen width divided by height is below
 * _aspect. For example, 1024x768 gives 1.33, which is less than 1.65, so the scale becomes 0.8.
 */
using UnityEngine;

public class ScaleIfAspect : MonoBehaviour
{
	[SerializeField]
	private float _aspect = 1.65f;
	[SerializeField]
	private float _scale = .8f;
	
	private void Start ()
	{
		float width = Screen.width;
		float height = Screen.height;
		
		if(width/height < _aspect)
		{
			transform.localScale = new Vector3(_scale, _scale, _scale);
		}
	}
	
	private void Update ()
	{
	
	}
}
