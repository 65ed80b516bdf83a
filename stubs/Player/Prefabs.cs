// Part of the Player, the stand-in for the Unity player: the prefabs that the game loads from
// Resources by path, built out of the project's components as the prefab files would be, and blank
// placeholders for the ninja's skins. The sounds loaded by path are missing art and are not here.
using System;
using NinjaJump.UI;
using NinjaJump.UI.Game.Finish;
using NinjaJump.UI.Game.Pause;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.Units.Edison;
using NinjaJump.UI.JetPackStore;
using UnityEngine;

namespace PlayerStandIn
{
    internal static class Prefabs
    {
        public const float NINJA_START_Y = 150f;

        public const float PLATFORM_WIDTH = 24.58f;

        public static void Register()
        {
            Engine.RegisterPrefab("Prefabs/UI/Units/Ninja", Ninja);
            foreach (string skin in new[] { "Ninja0", "NinjaShadow" })
            {
                Engine.RegisterAsset("NinjaSkins/Textures/" + skin, Make.Texture(skin));
            }
            Engine.RegisterPrefab("Prefabs/UI/Platforms/BasePlatform", BasePlatform);
            foreach (PlatformTypes type in Enum.GetValues(typeof(PlatformTypes)))
            {
                PlatformTypes platformType = type;
                Engine.RegisterPrefab("Prefabs/UI/Platforms/" + type, () => Platform(platformType));
            }
            for (int layout = 0; layout < 6; layout++)
            {
                int coinsLayout = layout;
                Engine.RegisterPrefab("Prefabs/UI/Coins/Coins" + layout, () => Coins(coinsLayout));
            }
            foreach (string effect in new[] { "Petals", "TallJumpsPickup", "TeleportStart", "SamuraiHit" })
            {
                string name = effect;
                Engine.RegisterPrefab("Prefabs/UI/Effects/" + effect, () => Effect(name));
            }
            Engine.RegisterPrefab("Prefabs/UI/PopUp/PausePopUp", PausePopUp);
            Engine.RegisterPrefab("Prefabs/UI/PopUp/FinishPopUp", FinishPopUp);
            Engine.RegisterPrefab("Prefabs/UI/PopUp/NoCoinsPopUp", () => PopUp<NoCoinsPopUpController>("NoCoinsPopUp"));
            Engine.RegisterPrefab("Prefabs/UI/PopUp/JetPackPurchasedPopUp", () => PopUp<JetPackPurchasedPopUpController>("JetPackPurchasedPopUp"));
            Engine.RegisterPrefab("Prefabs/UI/PopUp/IAPPopUp", () => PopUp<IAPPopUpController>("IAPPopUp"));
        }

        private static GameObject Ninja()
        {
            GameObject ninja = Make.Object("Ninja", null, 0f, NINJA_START_Y);
            ninja.AddComponent<Rigidbody>();
            ninja.AddComponent<BoxCollider>().size = new Vector3(6f, 10f, 10f);
            NinjaController controller = ninja.AddComponent<NinjaController>();
            NinjaView view = ninja.AddComponent<NinjaView>();
            Make.Set(controller, "_view", view);

            GameObject fbx = Make.Object("_fbx", ninja);
            fbx.transform.localScale = new Vector3(30f, 30f, 100f);
            fbx.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            Animation animation = fbx.AddComponent<Animation>();
            foreach (string clip in new[] { "Idle", "FallFront", "FallSide", "JumpFront", "JumpSide" })
            {
                animation.AddClip(Clip(clip, 0.5f), clip);
            }
            animation.AddClip(Clip("JumpSmallPlatform", 0.2f), "JumpSmallPlatform");
            animation.AddClip(Clip("JumpLargePlatform", 0.3f), "JumpLargePlatform");
            animation.clip = animation["Idle"].clip;
            Make.Set(view, "_fbx", animation);

            Material material = new Material();
            material.name = "_material";
            Make.Set(view, "_material", material);
            Renderer mesh = Make.Shown("NinjaMeshPart", fbx).renderer;
            mesh.material = material;
            view.NinjaMeshPart = mesh;

            Material clothMaterial = new Material();
            clothMaterial.name = "_clothMaterial";
            Material transparentMaterial = new Material();
            transparentMaterial.name = "_transparentMaterial";
            Make.Set(view, "_clothMaterial", clothMaterial);
            Make.Set(view, "_transparentMaterial", transparentMaterial);
            GameObject cloths = Make.Object("Cloths", fbx);
            view.Cloths = cloths;
            ClothRenderer[] clothRenderers = new ClothRenderer[2];
            for (int i = 0; i < clothRenderers.Length; i++)
            {
                clothRenderers[i] = Make.Object("_clothRenderers" + i, cloths).AddComponent<ClothRenderer>();
                clothRenderers[i].material = clothMaterial;
            }
            Make.Set(view, "_clothRenderers", clothRenderers);

            Make.Set(view, "_smokeParticles", Make.Object("_smokeParticles", ninja).AddComponent<ParticleSystem>());
            Make.Set(view, "_effectPlaceholder", Make.Object("_effectPlaceholder", ninja).transform);
            Make.Set(view, "_shadow", Make.Shown("_shadow", ninja, 0f, -5f));
            GameObject flyParticles = Make.Object("_flyParticles", ninja);
            flyParticles.AddComponent<ParticleSystem>();
            flyParticles.SetActive(false);
            Make.Set(view, "_flyParticles", flyParticles);

            // The jet pack and the thumbs are not worn by the ninja.
            tk2dSprite jetPack = Make.Sprite("_jetPack", ninja, "JetPack");
            Make.Set(view, "_jetPack", jetPack);
            Make.Set(view, "_flames", new[] { Make.Sprite("_flames0", jetPack.gameObject, "Flame"), Make.Sprite("_flames1", jetPack.gameObject, "Flame") });
            jetPack.gameObject.SetActive(false);
            Renderer thumbUp = Make.Shown("_thumbUp", ninja).renderer;
            Renderer thumbDown = Make.Shown("_thumbDown", ninja).renderer;
            thumbUp.enabled = false;
            thumbDown.enabled = false;
            Make.Set(view, "_thumbUp", thumbUp);
            Make.Set(view, "_thumbDown", thumbDown);
            return ninja;
        }

        private static GameObject BasePlatform()
        {
            GameObject go = Make.Object("BasePlatform");
            BoxCollider trigger = go.AddComponent<BoxCollider>();
            trigger.isTrigger = true;
            trigger.size = new Vector3(PLATFORM_WIDTH, 10f, 10f);
            BasePlatform platform = go.AddComponent<BasePlatform>();
            GameObject zone = Make.Object("_platformZone", go);
            zone.tag = "PlatformZone";
            BoxCollider zoneTrigger = zone.AddComponent<BoxCollider>();
            zoneTrigger.isTrigger = true;
            zoneTrigger.size = new Vector3(PLATFORM_WIDTH, 40f, 10f);
            Make.Set(platform, "_platformZone", zone);
            return go;
        }

        /// <summary>
        /// The platform a BasePlatform holds, with its pick-up above it.
        /// </summary>
        private static GameObject Platform(PlatformTypes type)
        {
            GameObject go = Make.Shown(type.ToString());
            switch (type)
            {
                case PlatformTypes.SimpleSmall:
                    Small(go.AddComponent<NormalPlatform>(), 16f);
                    break;
                case PlatformTypes.Small:
                    Small(go.AddComponent<NormalPlatform>(), 12f);
                    break;
                case PlatformTypes.Coin:
                    Make.Set(go.AddComponent<CoinPlatform>(), "_pickUp", Make.Object("_pickUp", go, 0f, 10f));
                    break;
                case PlatformTypes.TallJumpsPowerUp:
                    Make.Set(go.AddComponent<HighJumpPlatform>(), "_pickUp", Make.Shown("_pickUp", go, 0f, 8f));
                    break;
                case PlatformTypes.ShadowPowerUp:
                    Make.Set(go.AddComponent<ShadowPlatform>(), "_pickUp", Make.Shown("_pickUp", go, 0f, 8f));
                    break;
                case PlatformTypes.Teleport:
                    Make.Set(go.AddComponent<TeleportPlatform>(), "_teleportObject", Make.Shown("_teleportObject", go, 0f, 8f));
                    break;
                case PlatformTypes.TimeBonus:
                    Make.Set(go.AddComponent<TimePlatform>(), "_timeObject", Make.Shown("_timeObject", go, 0f, 8f));
                    break;
                case PlatformTypes.Samurai:
                    GameObject samurai = Make.Shown("_samuraiAnimation", go, 0f, 8f);
                    Animation attack = samurai.AddComponent<Animation>();
                    attack.AddClip(Clip("Attack", 0.5f), "Attack");
                    attack.clip = attack["Attack"].clip;
                    Make.Set(go.AddComponent<SamuraiPlatform>(), "_samuraiAnimation", attack);
                    break;
                case PlatformTypes.Crumbling:
                    go.AddComponent<CrumblingPlatform>();
                    break;
                case PlatformTypes.MovingHorizontal:
                    go.AddComponent<HorizontalMovingPlatform>();
                    break;
                default:
                    go.AddComponent<NormalPlatform>();
                    break;
            }
            return go;
        }

        private static void Small(NormalPlatform platform, float width)
        {
            Make.Set(platform, "_isSmall", true);
            Make.Set(platform, "_colliderWidth", width);
        }

        /// <summary>
        /// Coin layout 0 to 5: a row of three to eight coins.
        /// </summary>
        private static GameObject Coins(int layout)
        {
            GameObject go = Make.Object("Coins" + layout);
            Coins coins = go.AddComponent<Coins>();
            Transform[] transforms = new Transform[3 + layout];
            for (int i = 0; i < transforms.Length; i++)
            {
                float x = (i - (transforms.Length - 1) / 2f) * 4f;
                transforms[i] = Make.Shown("CoinsTransforms" + i, go, x, 0f).transform;
            }
            coins.CoinsTransforms = transforms;
            return go;
        }

        private static GameObject Effect(string name)
        {
            GameObject go = Make.Object(name);
            go.AddComponent<ParticleSystem>();
            return go;
        }

        private static GameObject PausePopUp()
        {
            GameObject go = PopUp<PausePopUpController>("PausePopUp");
            PausePopUpController controller = go.GetComponent<PausePopUpController>();
            Make.Set(controller, "_accelerometerOn", Make.Shown("_accelerometerOn", go, 20f, 0f).renderer);
            Make.Set(controller, "_swipeOn", Make.Shown("_swipeOn", go, -20f, 0f).renderer);
            return go;
        }

        private static GameObject FinishPopUp()
        {
            GameObject go = PopUp<FinishPopUpController>("FinishPopUp");
            FinishPopUpController controller = go.GetComponent<FinishPopUpController>();
            Make.Set(controller, "_distanceText", Counter("_distanceText", go, 10f, "Distance: ", null));
            Make.Set(controller, "_coinsText", Counter("_coinsText", go, 0f, "Coins: ", Make.Shown("_coin", go).transform));
            Make.Set(controller, "_newBest", Make.Shown("_newBest", go, 0f, 30f));
            return go;
        }

        private static GameOverText Counter(string name, GameObject parent, float y, string prefix, Transform coin)
        {
            TextMesh text = Make.Text(name, parent, 0f, y);
            GameOverText counter = text.gameObject.AddComponent<GameOverText>();
            Make.Set(counter, "_textMesh", text);
            Make.Set(counter, "_prefixText", prefix);
            Make.Set(counter, "_coin", coin);
            return counter;
        }

        private static GameObject PopUp<T>(string name) where T : Component
        {
            GameObject go = Make.Shown(name);
            go.AddComponent<T>();
            return go;
        }

        private static AnimationClip Clip(string name, float length)
        {
            AnimationClip clip = new AnimationClip();
            clip.name = name;
            // AnimationClip.length is read-only in Unity, where it follows the clip's keys. This
            // stub lets it be set.
            clip.length = length;
            return clip;
        }
    }
}
