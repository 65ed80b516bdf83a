/*
 * Presents the ninja. It mirrors the transform to show facing, swaps the skin and cloth textures
 * between the selected costume and a shadow look, and plays the platform landing clips on the FBX.
 * It also toggles smoke, the platform shadow and the teleport particles. Smoke follows Model,
 * which must be assigned before the scheduled update first runs, and is emitted while health is
 * under 0.3.
 */
using System;
using SyroLio.UI;
using UnityEngine;

namespace NinjaJump.UI.Game.Units.Edison
{
    public sealed class NinjaView : UnitView
    {
        public NinjaModel Model;

        [SerializeField]
        private ParticleSystem _smokeParticles;
        public ParticleSystem SmokeParticles
        {
            get { return _smokeParticles; }
        }

        [SerializeField]
        private Transform _effectPlaceholder;

        private const string JET_PACK = "JetPack";

        [SerializeField]
        private tk2dSprite _jetPack;


        [SerializeField]
        private tk2dSprite[] _flames;
        public tk2dSprite[] Flames 
        {
            get { return _flames; }
        }

        [SerializeField]
        private Renderer _thumbUp;
        [SerializeField]
        private Renderer _thumbDown;

        [SerializeField]
        private GameObject _shadow;

        [SerializeField]
        private Material _material;

        public Renderer NinjaMeshPart;

        [SerializeField]
        public GameObject Cloths;

        [SerializeField]
        private ClothRenderer[] _clothRenderers;

        [SerializeField]
        private Material _transparentMaterial;

        [SerializeField]
        private Material _clothMaterial;

        [SerializeField]
        private GameObject _flyParticles;

        /// <summary>
        /// NinjaOnPlatformState shows this on landing, and the airborne and dead states hide it.
        /// </summary>
        public void SetPlatformShadowEffectEnabled(bool isEnabled)
        {
            _shadow.renderer.enabled = isEnabled;
        }

        protected override void OnStart()
        {
            // Schedules the update that drives OnScheduledUpdate, then applies the selected
            // costume texture by turning the shadow look off.
            ScheduleUpdate(1f, true);
            SetShadowEnabled(false);
            Cloths.SetActive(true);

        }

        protected override void OnScheduledUpdate()
        {
            // Health of 0.25 turns smoke on, and 0.3 or above turns it off.
            if (Model.Health < 0.3f)
            {
                SmokeParticles.enableEmission = true;
            }
            else
            {
                SmokeParticles.enableEmission = false;
            }
        }

        public Transform EffectPlaceholder
        {
            get { return _effectPlaceholder; }
        }

        public void SetLeft()
        {
            // Taking the absolute value first means repeated calls keep the same facing instead of
            // flipping back and forth.
            float changeBack = Math.Abs(transform.localScale.x);
            transform.localScale = new Vector3(-changeBack, transform.localScale.y, transform.localScale.z);
        }

        public void SetRight()
        {
            float changeBack = Math.Abs(transform.localScale.x);
            transform.localScale = new Vector3(changeBack, transform.localScale.y, transform.localScale.z);
        }

        public void SetShadowEnabled(bool isEnabled)
        {
            // The path is "NinjaSkins/Textures/Ninja" plus either "Shadow" or the selected
            // costume's name. The texture is loaded from Resources for both the body and the cloth
            // material, and a missing resource leaves both textures null.
            string textureName = "NinjaSkins/Textures/Ninja";
            string textureNameCurrentSkin = String.Empty;
            if (isEnabled)
            {
                textureNameCurrentSkin = textureName + "Shadow";
            }
            else
            {
                string requestedCostume = GameModel.GetSelectedCostume().ToString();
                textureNameCurrentSkin = textureName + requestedCostume;
            }

            _material.mainTexture = Resources.Load(textureNameCurrentSkin) as Texture2D;
            _clothMaterial.mainTexture = Resources.Load(textureNameCurrentSkin) as Texture2D;
        }

        /// <summary>
        /// NinjaOnPlatformState calls this on landing and waits until the clip stops before ending
        /// the platform jump.
        /// </summary>
        public void PlayAnimationPlatform(bool isSmall)
        {
            if (isSmall)
            {
                FBX.Play("JumpSmallPlatform");
            }
            else
            {
                FBX.Play("JumpLargePlatform");
            }
        }

        /// <summary>
        /// Hides the cloth by switching the first two renderers to the transparent material rather
        /// than disabling them, so the array needs at least two entries.
        /// </summary>
        public void SetClothRenderersEnabled(bool isEnabled)
        {
            if (isEnabled)
            {
                _clothRenderers[0].material = _clothMaterial;
                _clothRenderers[1].material = _clothMaterial;
                return;
            }

            _clothRenderers[0].material = _transparentMaterial;
            _clothRenderers[1].material = _transparentMaterial;
        }

        public void SetTeleportParticlesActive(bool isActive)
        {
            _flyParticles.SetActive(isActive);
        }
    }
}
