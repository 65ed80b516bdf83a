/*
 * Counts a number up on a TextMesh after OnStartText, writing it after a prefix and keeping the
 * coin icon, if one is set, placed to the left of the text. When the target is reached it raises
 * textFinishedEvent before the final value is written into the text.
 */
using UnityEngine;
using System;

public class GameOverText : MonoBehaviour {
	
	public event EventHandler textFinishedEvent;
	
	[SerializeField]
	private TextMesh _textMesh;
	[SerializeField]
	private string _prefixText = string.Empty;
	[SerializeField]
	private Transform _coin;
	
	int _speed = 290;
	float _currentNumber;
	int _targetNumber;
	
	bool _started;
	
	public void OnStartText (int targetNumber) {
		_targetNumber = targetNumber;
		_started = true;
		// Speed equals the target, so any count takes about one second: a target of 500 climbs 500
		// per second.
		_speed = targetNumber;
	}
	
	public void Start () {
		UpdateCoinPosition ();
	}
	
	public void Update () {
		if (_started) {
			_currentNumber += Time.deltaTime * _speed;
			
			if (_currentNumber >= _targetNumber) {
				_currentNumber = _targetNumber;
				
				_started = false;
				
				if (textFinishedEvent != null)
					textFinishedEvent (this, null);
			}
			
			_textMesh.text = _prefixText + ((int) _currentNumber).ToString ();
			UpdateCoinPosition ();
		}
	}
	
	public void SetPrefix (string prefix) {
		_prefixText = prefix;
	}
	
	private void UpdateCoinPosition () {
		if (_coin != null) {
			Vector3 pos = transform.position;
			pos.x -= 6 + _textMesh.text.Length * 3;
			_coin.transform.position = pos;
		}
	}
}
