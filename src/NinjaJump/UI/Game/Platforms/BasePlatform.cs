/*
 * Recycles a platform slot that hosts a randomly typed InteractivePlatform child. When the slot
 * drops below the view's minimum height, it moves to the top of the view at a random x and picks a
 * new type. Trigger callbacks pass the ninja to TryJumpUp, which starts a platform jump when the
 * ninja falls onto the slot from above. They also pass it to DoCollision, which forwards to the
 * child. Spacing is kept against GameModel.Platforms; a slot too close to an occupied one stays
 * empty with its collider off. Init must supply the GameSceneController before Update runs.
 */
using System.Linq;
using SyroLio.Utils;
using NinjaJump.UI.Game.Backgrounds;
using UnityEngine;

namespace NinjaJump.UI.Game.Platforms
{
    public class BasePlatform : MonoBehaviour
    {
        /// <summary>
        /// Set from the inspector or by SetSmall; it makes TryJumpUp report a small landing
        /// whatever the distance.
        /// </summary>
        [SerializeField]
        private bool _smallPlatform;
        private GameSceneController _controller;
        /// <summary>
        /// The current child platform; once it is destroyed and not replaced it compares equal to
        /// null, which other slots read in IsNearOtherPlatforms as empty.
        /// </summary>
        public GameObject _platform;
        private InteractivePlatform _interactivePlatform;
        private PlatformTypes _platformType;
        /// <summary>
        /// Collider width taken in Start; Respawn restores it because child platforms such as
        /// NormalPlatform resize the parent collider.
        /// </summary>
        private float _defaultColliderXscale;
        /// <summary>
        /// Spacing required to any occupied slot: 40 for horizontal movers and 23 for other types,
        /// set in SetNewPlatformType.
        /// </summary>
        private float _minDistance = 40;
        [SerializeField]
        private GameObject _platformZone;
        private bool _nearOtherPlatforms = false;

        protected virtual void DoCollision(Units.Edison.NinjaController ninja)
        {
            // Empty slots do nothing on contact.
            if (_platform != null)
            {
                _platform.GetComponent<InteractivePlatform>().OnNinjaCollision(ninja);
            }
        }

        public void SetSmall()
        {
            _smallPlatform = true;
        }


        void OnTriggerEnter(Collider collider)
        {
            var ninja = collider.GetComponent<Units.Edison.NinjaController>();
            if (ninja != null)
            {
                TryJumpUp(ninja);
                DoCollision(ninja);
            }

            if (collider.tag == "PlatformZone")
            {
                var platform = collider.transform.parent.GetComponent<BasePlatform>();
                if (platform._platform != null && (_platformZone.GetHashCode() != collider.gameObject.GetHashCode()))
                {
                }
            }
        }

        /// <summary>
        /// Repeats the enter handling on every physics step while overlapping, so a ninja that
        /// starts falling while already inside the trigger can still land.
        /// </summary>
        void OnTriggerStay(Collider collider)
        {
            var ninja = collider.GetComponent<Units.Edison.NinjaController>();
            if (ninja != null)
            {
                TryJumpUp(ninja);
                DoCollision(ninja);
            }
        }

        // Use this for initialization
        protected void Start()
        {
            // Read before a child is created, since child platforms may resize this collider.
            _defaultColliderXscale = gameObject.GetComponent<BoxCollider>().size.x;
            SetNewPlatformType();
        }

        private void SetNewPlatformType()
        {
            // Removes the previous child before picking a new type.
            Destroy(_platform);
            var type = GameModel.GetRandomPlatformType();
            if (type == PlatformTypes.MovingHorizontal)
            {                
                _minDistance = 40;
            }
            else
            {              
                _minDistance = 23;
            }

            // The check measures from the current position, which is why Respawn moves the slot
            // before calling this.
            if (!IsNearOtherPlatforms())
            {
                _platform = GameFactory.CreatePlatform(type);
                _platform.transform.parent = transform;
                _platform.transform.localPosition = Vector3.zero;
                _interactivePlatform = _platform.GetComponent<InteractivePlatform>();
                _platformType = type;

                collider.enabled = true;
            }
            else
            {
                // A crowded slot is recorded as Simple with no child and its collider off until
                // its next respawn.
                _platformType = PlatformTypes.Simple;
                collider.enabled = false;
            }
        }

        protected virtual void Respawn()
        {
            // The slot's height as it leaves the bottom becomes MinPlatformY, which GamePlayState
            // and GameEdisonFallingState compare with the ninja's height.
            GameModel.MinPlatformY = transform.position.y;
            var collider = gameObject.GetComponent<BoxCollider>();
            collider.size = new Vector3(_defaultColliderXscale, collider.size.y, collider.size.z);
            this.collider.enabled = true;
            // The position changes before SetNewPlatformType so that the spacing check uses the
            // new spot.
            transform.position = GetNewPosition();
            SetNewPlatformType();
        }

        private Vector3 GetNewPosition()
        {
            var position = transform.position;
            _nearOtherPlatforms = false;
            // New slots appear at the view's top edge, at a random x between Left and Right.
            position.y = _controller.View.MaxHeight.position.y;
            position.x = Random.Range(_controller.View.Left.position.x, _controller.View.Right.position.x);
            return position;
        }

        public void Init(GameSceneController controller)
        {
            _controller = controller;
        }

        private bool IsNearOtherPlatforms()
        {
            bool nearOtherPlatforms = false;
            // A slot counts as near only if another slot within _minDistance has a child; e.g. an
            // occupied slot 30 units away blocks a horizontal mover (40) but not other types (23).
            for (int i = 0; i < GameModel.Platforms.Count; i++)
            {
                float dist = Vector3.Distance(transform.position, GameModel.Platforms[i].transform.position);
                // Skips this slot by comparing GameObject hash codes.
                if (dist < _minDistance && !(transform.gameObject.GetHashCode() == GameModel.Platforms[i].transform.gameObject.GetHashCode()))
                {
                    if(GameModel.Platforms[i]._platform != null)
                    nearOtherPlatforms = true;
                }
            }

            return nearOtherPlatforms;
        }


        protected void Update()
        {
            if (BelowWorld())
            {
                // A samurai slot that passes below while the player has the Shadow power-up counts
                // as a samurai fooled.
                if (_platformType == PlatformTypes.Samurai && _controller.Player.Model.PowerUp == PowerUpTypes.Shadow)
                {
                    GameModel.SamuraisFooled++;
                    GameCenter.ReportAchievementSecretive(GameModel.SamuraisFooled);
                }
                Respawn();
            }
        }

        private bool BelowWorld()
        {
            if (transform.localPosition.y < _controller.View.MinHeight.position.y)
            {
                return true;
            }
            return false;
        }

        private void TryJumpUp(Units.Edison.NinjaController ninja)
        {
            // Only a descending ninja more than 5 units above the slot lands; a rising ninja
            // passes through.
            if (ninja.rigidbody.velocity.y < 0f)
            {
                if (ninja.transform.position.y > transform.position.y + 5f)
                {
                    //prevent super jump from far away
                    float distance = GameObjectUtils.Get2DDistance(transform.position, ninja.transform.position);

                    bool smallPlatform = false;

                    // The landing counts as small if the 2D distance exceeds 12 units or the slot
                    // is flagged small; e.g. a ninja 15 units off centre gets a small landing even
                    // on a wide platform.
                    if (distance > 12f || _smallPlatform)
                        smallPlatform = true;

                    // The hash code string lets NinjaController.PlatformJump recognise repeated
                    // bounces on the same platform.
                    ninja.PlatformJump(gameObject.GetHashCode().ToString(), smallPlatform, transform.position.y);
                }
            }
        }
    }
}
