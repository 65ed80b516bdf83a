/*
 * Pulses an object's scale with iTween. ScaleTextUp tweens to _maxScale, and its oncomplete calls
 * ScaleTextDown. ScaleTextDown tweens to _minScale and, unless _playOnce is set, chains back up in
 * an endless loop. PlayOnce plays the attached sound when effects are on, then runs a single up
 * and down pulse.
 */
using UnityEngine;

public class SizeIncreaseDecrease : MonoBehaviour
{
	[SerializeField]
	private bool _playOnStart = false;
	[SerializeField]
	private bool _playOnce = false;
	[SerializeField]
	private float _minScale = 0.4f;
	[SerializeField]
	private float _maxScale = 1.1f;
	[SerializeField]
	private float _speed = 0.7f;
	
	private void Start ()
	{
		if(_playOnStart)
		{
			ScaleTextUp();
		}
	}
	
	private void Update ()
	{
	
	}
	
	public void PlayOnce()
	{
		if(this.audio != null && NinjaJump.UI.Game.GameModel.GetSoundEffectsVolume() != 0)
        {
           	this.audio.Play();
        }
		
		ScaleTextUp();
		
		// The flag is set after the up tween starts and is still respected, because ScaleTextDown
		// reads it only when that tween finishes. Once set, nothing resets it, so an ongoing loop
		// also ends.
		_playOnce = true;
	}
	
	private void ScaleTextUp()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",_maxScale,
												"y",_maxScale,
												"z",_maxScale, 
												"time", _speed,
												"oncomplete","ScaleTextDown"));
	}
	
	private void ScaleTextDown()
	{
		if(!_playOnce)
		{
			iTween.ScaleTo(gameObject, iTween.Hash("x",_minScale,
													"y",_minScale,
													"z",_minScale, 
													"time", _speed,
													"oncomplete","ScaleTextUp"));
		}
		
		else
		{
			iTween.ScaleTo(gameObject, iTween.Hash("x",_minScale,
													"y",_minScale,
													"z",_minScale, 
													"time", _speed));
		}
	}
}
