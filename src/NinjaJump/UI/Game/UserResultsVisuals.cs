/*
 * Shows one score marker with score text, name and avatar. The marker sits at a height of the
 * score plus 100 and follows the camera anchor's x every frame. Init fills it from another
 * player's result, and InitYou fills it from the local high score and profile texture. Both append
 * debug lines to a GUIText.
 */
using System;
using SyroLio.UI;
using NinjaJump.UI.Game.Platforms;
using UnityEngine;

namespace NinjaJump.UI.Game
{
    public class UserResultsVisuals : MonoBehaviour
    {
        [SerializeField]
        private TextMesh _scoreText;

        [SerializeField]
        private TextMesh _nameText;

        [SerializeField]
        private Renderer _userImage;

        [SerializeField]
        private GUIText _guiText;

        [SerializeField]
        private Texture2D _defaultUserTexture;

        [SerializeField]
        private GameObject _graphics;

        [SerializeField]
        private Transform _cameraAnchor;

        private void Start()
        {
        }

        private void Update()
        {
            transform.position = new Vector3(_cameraAnchor.position.x, transform.position.y, transform.position.z);
        }

        public void Init(UserResult result)
        {
            _scoreText.text = result.Score.ToString() + " M";
            _nameText.text = result.Profile.userName;
            _userImage.material.mainTexture = result.Profile.image;

            if (result.Profile.image != null)
            {
                _guiText.text += "image height " + result.Profile.image.height + ", width = " + result.Profile.image.width + Environment.NewLine;
            }
            // A missing avatar, or one narrower or shorter than 100 pixels, is replaced by the
            // default texture.
            if (result.Profile.image == null || result.Profile.image.height < 100 || result.Profile.image.width < 100)
            {
                _userImage.material.mainTexture = _defaultUserTexture;
            }

            // A score of 350 puts the marker at y 450.
            transform.position = new Vector3(transform.position.x, result.Score + 100, transform.position.z);
            _guiText.text += "UserResultsVisuals Init. new Position = " + transform.position + Environment.NewLine;
        }

        public void InitYou(UserResult result, int playerPrefsScore)
        {
            _scoreText.text = playerPrefsScore + " M";
            // Without a profile texture, the material keeps the texture it already has, and that
            // texture is the one size-checked below.
            if (GameModel.UserProfileTexture != null)
            {
                _userImage.material.mainTexture = GameModel.UserProfileTexture;
            }

            if (_userImage.material.mainTexture.height < 100 || _userImage.material.mainTexture.width < 100)
            {
                _userImage.material.mainTexture = _defaultUserTexture;
            }

            // Height comes from the stored high score, not from the result's score.
            transform.position = new Vector3(transform.position.x, playerPrefsScore + 100, transform.position.z);
            _guiText.text += "UserResultsVisuals Init. new Position = " + transform.position + Environment.NewLine;
        }

        public void EnableVisuals(bool isEnabled)
        {
            _graphics.SetActive(isEnabled);
        }
    }
}
