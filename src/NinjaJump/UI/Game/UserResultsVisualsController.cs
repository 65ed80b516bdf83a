/*
 * Moves three score markers up alongside the player: one for non-friends, one for friends and one
 * for the local user. Init places each marker at its first entry from GameModel's lists, and
 * Update moves a marker to the next entry once the player climbs more than 100 units above it.
 * Advancing skips the local user's own entry and any entry that lands within 40 units of another
 * marker, and a marker whose list runs out is destroyed. A static flag keeps the show or hide
 * choice for every instance.
 */
using System;
using SyroLio.UI;
using UnityEngine;

namespace NinjaJump.UI.Game
{
    public class UserResultsVisualsController : MonoBehaviour
    {
        [SerializeField]
        private UserResultsVisuals _notFriendsVisuals;

        [SerializeField]
        private UserResultsVisuals _friendsVisuals;

        [SerializeField]
        private UserResultsVisuals _youVisuals;

        [SerializeField]
        private Transform _player;

        /// <summary>
        /// Current indexes into GameModel.UserResultsFriends and GameModel.UserResultsNotFriends.
        /// </summary>
        private int _friendN;
        private int _notFriendN;
        private bool _inited;

        [SerializeField]
        private GUIText _guiText;

        [SerializeField]
        private tk2dSprite _resultsButton;

        [SerializeField]
        private TextMesh _resultsButtonText;

        /// <summary>
        /// Static, so the choice carries over to later instances of this controller.
        /// </summary>
        private static bool _showResults = true;

        public void Start()
        {
            UpdateShowHideUserResults();

            _guiText.text += "You are = " + UnityEngine.Social.localUser.userName + Environment.NewLine;

            // When the top non-friend entry is the local user, the non-friend index moves to 1 so
            // that entry is skipped.
            if (GameModel.UserResultsNotFriends != null &&
                GameModel.UserResultsNotFriends.Count > 0 &&
                GameModel.UserResultsNotFriends[0].Profile.userName == UnityEngine.Social.localUser.userName)
            {
                _notFriendN += 1;
            }
        }

        public void Init(Transform player)
        {
            _player = player;
            // Returning early leaves _inited false, so Update never advances any marker.
            if (GameModel.UserResultsNotFriends == null)
            {
                return;
            }
            if (GameModel.UserResultsNotFriends.Count == 0)
            {
                return;
            }
            if (GameModel.UserResultsNotFriends[_notFriendN] == null)
            {
                return;
            }
            _notFriendsVisuals.Init(GameModel.UserResultsNotFriends[_notFriendN]);
            // The friends list must be non-null here; the friend marker is filled only when the
            // list has entries.
            if (GameModel.UserResultsFriends.Count > 0)
            {
                _friendsVisuals.Init(GameModel.UserResultsFriends[_friendN]);
            }
            // The local marker is filled only for a high score above 100; otherwise it keeps its
            // current position.
            if (GameModel.GetHighScore() > 100)
            {
                _youVisuals.InitYou(GameModel.UserResultYou, GameModel.GetHighScore());
            }
            _inited = true;
            UpdateShowHideUserResults();
        }

        private void Update()
        {
            if (_inited && GameModel.UserResultsNotFriends != null && _notFriendsVisuals != null && GameModel.UserResultsNotFriends.Count > 0)
            {
                // With the player at y 600, a marker at 450 is below 500 and moves on.
                if (_notFriendsVisuals.transform.position.y < _player.position.y - 100f)
                {
                    NextNonFriend();
                }
            }

            if (_inited && _friendsVisuals != null && GameModel.UserResultsFriends.Count > 0)
            {
                if (_friendsVisuals.transform.position.y < _player.position.y - 100f)
                {
                    NextFriend();
                }
            }
        }

        /// <summary>
        /// Moves to the next friend, skipping the local player. Markers closer than 40 units to
        /// another marker move on again, which recurses until the list runs out.
        /// </summary>
        void NextFriend()
        {
            _friendN += 1;
            // Steps past the local user's entry with one extra increment.
            if (_friendN < GameModel.UserResultsFriends.Count && GameModel.UserResultsFriends[_friendN].Profile.userName == UnityEngine.Social.localUser.userName)
            {
                _friendN += 1;
            }

            if (_friendN < GameModel.UserResultsFriends.Count)
            {
                _guiText.text += "Next Friend  " + GameModel.UserResultsFriends[_friendN].Profile.userName +
                                 " ( " + _friendN + " )  score = " + GameModel.UserResultsFriends[_friendN].Score + " " + Environment.NewLine;
                _guiText.text += " GameModel.UserResultsFriends.Count = " + GameModel.UserResultsFriends.Count + ", FriendN = " + _friendN + Environment.NewLine;
                _friendsVisuals.Init(GameModel.UserResultsFriends[_friendN]);
                // A clash with the non-friend marker moves that marker instead of this one, while
                // a clash with the local marker moves this one again.
                if (Vector3.Distance(_friendsVisuals.transform.position, _notFriendsVisuals.transform.position) < 40f)
                {
                    NextNonFriend();
                }

                if (Vector3.Distance(_friendsVisuals.transform.position, _youVisuals.transform.position) < 40f)
                {
                    NextFriend();
                }
            }
            else
            {
                // Reached once the index is at or past the end, and the destroy runs only when the
                // index equals the count. Destroy removes only this component, after which Unity's
                // null check in Update fails and the friend marker stops advancing.
                if (GameModel.UserResultsFriends.Count >= _friendN)
                {
                    Destroy(_friendsVisuals);
                }
            }
        }

        void NextNonFriend()
        {
            _notFriendN += 1;
            if (_notFriendN < GameModel.UserResultsNotFriends.Count && GameModel.UserResultsNotFriends[_notFriendN].Profile.userName == UnityEngine.Social.localUser.userName)
            {
                _notFriendN += 1;
            }

            if (_notFriendN < GameModel.UserResultsNotFriends.Count)
            {
                _guiText.text += "Next NotFriend " + GameModel.UserResultsNotFriends[_notFriendN].Profile.userName +
                                 " ( " + _notFriendN + " )  score = " + GameModel.UserResultsNotFriends[_notFriendN].Score + " " + Environment.NewLine;
                _guiText.text += " GameModel.UserResultsNotFriends.Count = " + GameModel.UserResultsNotFriends.Count + ", _notFriendN = " +
                    _notFriendN + Environment.NewLine;
                _notFriendsVisuals.Init(GameModel.UserResultsNotFriends[_notFriendN]);

                // Both checks can recurse, and the second one tests the marker after any move made
                // by the first.
                if (Vector3.Distance(_friendsVisuals.transform.position, _notFriendsVisuals.transform.position) < 40f)
                {
                    NextNonFriend();
                }

                if (Vector3.Distance(_notFriendsVisuals.transform.position, _youVisuals.transform.position) < 40f)
                {
                    NextNonFriend();
                }
            }
            else
            {
                // Same end-of-list handling as for friends: the component is destroyed only when
                // the index equals the count.
                if (GameModel.UserResultsNotFriends.Count >= _notFriendN)
                {
                    Destroy(_notFriendsVisuals);
                }
            }
        }

        public void ToggleShowUserResults()
        {
            _showResults = !_showResults;
            UpdateShowHideUserResults();

            // Plays the attached sound only when an AudioSource exists and the sound-effects
            // volume is not zero.
            if (audio != null && GameModel.GetSoundEffectsVolume() != 0)
            {
                audio.Play();
            }
        }

        private void UpdateShowHideUserResults()
        {
            _notFriendsVisuals.EnableVisuals(_showResults);
            _friendsVisuals.EnableVisuals(_showResults);
            _youVisuals.EnableVisuals(_showResults);
            if (_showResults)
            {
                // The shown state uses normal scale and a "Hide" label; the hidden state flips the
                // button sprite vertically and reads "Show".
                _resultsButton.scale = new Vector3(1f, 1f, 1f);
                _resultsButtonText.text = "Hide";
            }
            if (!_showResults)
            {
                _resultsButton.scale = new Vector3(1f, -1f, 1f);
                _resultsButtonText.text = "Show";
            }
        }
    }
}
