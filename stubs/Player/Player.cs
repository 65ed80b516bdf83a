// The Player, the stand-in for the Unity player: it loads a scene, runs frames of 1/60 s with the
// input it is given, and prints the screen: the scene's name and frame, then a line for each active
// object that shows something.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace PlayerStandIn
{
    public sealed class Player
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s here. In Unity, the frame time follows the real frame
        /// rate.
        /// </summary>
        public const float FRAME_TIME = 1f / 60f;

        public const string COMMANDS = "run N | press NAME | key NAME [N] | touch X Y [N] | tilt X [N] | swipe DIRECTION | score BOARD USER NAME VALUE friend|stranger | quit";

        /// <summary>
        /// Loads the scene and runs no frame yet. Objects left by an earlier Player are destroyed.
        /// </summary>
        public Player(string sceneName = "Menu")
        {
            Engine.Reset();
            Engine.SceneBuilder = Scenes.Build;
            Prefabs.Register();
            Engine.LoadScene(sceneName);
        }

        public bool HasQuit
        {
            get { return Engine.QuitRequested; }
        }

        public void Run(int frames)
        {
            for (int i = 0; i < frames && !HasQuit; i++)
            {
                Engine.Frame(FRAME_TIME);
            }
        }

        /// <summary>
        /// A tap on the button whose handler is the named method: the message goes to the scene's
        /// active objects, then one frame runs. False when no object has the handler.
        /// </summary>
        public bool Press(string handler)
        {
            bool received = Engine.Broadcast(handler);
            Run(1);
            return received;
        }

        public void Key(KeyCode key, int frames = 1)
        {
            Input.SetKey(key, true);
            Run(frames);
            Input.SetKey(key, false);
        }

        public void Touch(float x, float y, int frames = 1)
        {
            // Unity's Input.mousePosition and Input.acceleration are read-only and follow the
            // device. Here they are set directly and held for the given frames.
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.SetMouseButton(true);
            Run(frames);
            Input.SetMouseButton(false);
        }

        public void Tilt(float x, int frames = 1)
        {
            Input.acceleration = new Vector3(x, 0f, 0f);
            Run(frames);
            Input.acceleration = Vector3.zero;
        }

        public void Swipe(FingerGestures.SwipeDirection direction)
        {
            FingerGestures.RaiseFingerSwipe(0, new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f), direction, 1000f);
            Run(1);
        }

        public void Score(string board, string userId, string userName, long value, bool isFriend)
        {
            Social.AddPlayerScore(board, userId, userName, value, isFriend);
        }

        /// <summary>
        /// Carries out one typed command and writes the screen after it. False once the game has quit.
        /// </summary>
        public bool Execute(string line, TextWriter output)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            try
            {
                switch (words[0])
                {
                    case "quit":
                        Application.Quit();
                        break;
                    case "run":
                        Run(Count(words, 1));
                        break;
                    case "press":
                        if (!Press(words[1]))
                        {
                            output.WriteLine("nothing on screen handles " + words[1]);
                        }
                        break;
                    case "key":
                        Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), Count(words, 2));
                        break;
                    case "touch":
                        Touch(Number(words[1]), Number(words[2]), Count(words, 3));
                        break;
                    case "tilt":
                        Tilt(Number(words[1]), Count(words, 2));
                        break;
                    case "swipe":
                        Swipe((FingerGestures.SwipeDirection)Enum.Parse(typeof(FingerGestures.SwipeDirection), words[1]));
                        break;
                    case "score":
                        Score(words[1], words[2], words[3], long.Parse(words[4], CultureInfo.InvariantCulture), words[5] == "friend");
                        break;
                    default:
                        output.WriteLine("unknown command; the commands are: " + COMMANDS);
                        return true;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                output.WriteLine("cannot read '" + line + "'; the commands are: " + COMMANDS);
                return true;
            }
            if (HasQuit)
            {
                output.WriteLine("The game has quit.");
                return false;
            }
            output.Write(Screen());
            return true;
        }

        /// <summary>
        /// The scene's name and frame, then a line for each active object that shows something: its
        /// text, its sprite, or that it is shown.
        /// </summary>
        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            screen.AppendLine("== " + Engine.SceneName + ", frame " + Engine.FrameCount + " ==");
            foreach (string line in ScreenLines())
            {
                screen.AppendLine("  " + line);
            }
            return screen.ToString();
        }

        public List<string> ScreenLines()
        {
            List<string> lines = new List<string>();
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                string shows = Shows(go);
                if (shows == null)
                {
                    continue;
                }
                Transform transform = go.transform;
                if (transform.position != Vector3.zero && !OnCamera(transform))
                {
                    shows += " at " + Format(transform.position);
                }
                if (transform.lossyScale != Vector3.one)
                {
                    shows += " scale " + Format(transform.lossyScale);
                }
                lines.Add(go.name + ": " + shows);
            }
            return lines;
        }

        /// <summary>
        /// The screen's own objects, which move with the camera, are shown without a position.
        /// </summary>
        private static bool OnCamera(Transform transform)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.GetComponent<Camera>() != null)
                {
                    return true;
                }
            }
            return false;
        }

        private static string Shows(GameObject go)
        {
            Renderer renderer = go.GetComponent<Renderer>();
            bool drawn = renderer == null || renderer.enabled;
            TextMesh textMesh = go.GetComponent<TextMesh>();
            tk2dTextMesh tk2dText = go.GetComponent<tk2dTextMesh>();
            GUIText guiText = go.GetComponent<GUIText>();
            tk2dSprite sprite = go.GetComponent<tk2dSprite>();
            if (textMesh != null && drawn)
            {
                return Quote(textMesh.text);
            }
            if (tk2dText != null && drawn)
            {
                return Quote(tk2dText.CommittedText);
            }
            if (guiText != null && guiText.enabled)
            {
                return Quote(guiText.text);
            }
            if (sprite != null && drawn)
            {
                string flip = sprite.scale == Vector3.one ? string.Empty : " scale " + Format(sprite.scale);
                return "sprite " + sprite.CurrentSpriteName + flip;
            }
            if (renderer != null && renderer.enabled)
            {
                Texture texture = renderer.material.mainTexture;
                return texture == null ? "shown" : "shown with " + texture.name;
            }
            return null;
        }

        private static string Quote(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return "\"" + text.Replace(Environment.NewLine, " / ") + "\"";
        }

        private static string Format(Vector3 v)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", v.x, v.y);
        }

        private static int Count(string[] words, int index)
        {
            return words.Length > index ? int.Parse(words[index], CultureInfo.InvariantCulture) : 1;
        }

        private static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }
    }
}
