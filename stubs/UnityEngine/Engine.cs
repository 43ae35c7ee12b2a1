// Stand-in for the Unity engine: the host's frame loop, scenes, time, the input device fed by a
// frame script, and a text screen in place of the renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;
using static System.FormattableString;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int scene;
        internal static int pending = -1;
        internal static bool quit;
        internal static int frames;
        internal static double clock;
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();

        public static void Begin(int buildIndex)
        {
            quit = false;
            Input.held.Clear();
            Load(buildIndex);
        }

        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        static void Load(int buildIndex)
        {
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            Physics2D.contacts.Clear();
            scene = buildIndex;
            scenes[buildIndex]();
        }

        internal static void Send(GameObject obj, string message, params object[] args)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, args);
            }
        }

        static void Call(MonoBehaviour behaviour, string message, object[] args)
        {
            behaviour.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            coroutines.Add((owner, routine, clock));
            Resume(coroutines.Count - 1);
        }

        static void Resume(int i)
        {
            var (owner, routine, _) = coroutines[i];
            if (routine.MoveNext())
            {
                // A yield of null or of anything but WaitForSeconds is due at once. A coroutine
                // started in Start or Update is therefore resumed again by Frame's coroutine pass
                // in the same frame, unlike Unity, which resumes it next frame.
                coroutines[i] = (owner, routine, clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0));
            }
            else
            {
                coroutines.RemoveAt(i);
            }
        }

        // One script line: "[N] TOKEN..." runs N frames with those keys held; false once the game quits.
        public static bool Run(string line)
        {
            var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int count = 1;
            if (tokens.Count > 0 && int.TryParse(tokens[0], out int n))
            {
                count = n;
                tokens.RemoveAt(0);
            }
            var clicks = tokens.Where(t => t.StartsWith("click:")).Select(t => t.Substring(6)).ToList();
            var keys = tokens.Where(t => !t.StartsWith("click:")).Select(Enum.Parse<KeyCode>).ToHashSet();
            for (int i = 0; i < count && !quit; i++)
            {
                Frame(keys, i == 0 ? clicks : new List<string>());
            }
            return !quit;
        }

        static void Frame(HashSet<KeyCode> keys, List<string> clicks)
        {
            Input.last = Input.held;
            Input.held = keys;
            foreach (var click in clicks)
            {
                var button = Active().Where(g => g.name == click).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
                if (button == null)
                {
                    Console.WriteLine("no button " + click);
                }
                button?.onClick.Invoke();
            }
            frames++;
            clock += Time.deltaTime;
            Physics2D.Step();
            var active = Active();
            foreach (var behaviour in active.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (var obj in active)
            {
                Send(obj, "Update");
            }
            for (int i = coroutines.Count - 1; i >= 0; i--)
            {
                // A coroutine is dropped only when its owner leaves Engine.objects, so it keeps
                // running while the object is merely inactive, unlike Unity, which stops it on
                // deactivation.
                if (!objects.Contains(coroutines[i].owner.gameObject))
                {
                    coroutines.RemoveAt(i);
                }
                else if (coroutines[i].due <= clock)
                {
                    Resume(i);
                }
            }
            foreach (var destroy in destroys.Where(d => d.due <= clock).ToList())
            {
                objects.Remove(destroy.obj);
                destroys.Remove(destroy);
            }
            if (pending >= 0)
            {
                Load(pending);
                pending = -1;
            }
        }

        public static string Screen()
        {
            var screen = new StringBuilder(Invariant($"t={frames * 0.02:0.00} scene={scene} timeScale={Time.timeScale}\n"));
            foreach (var obj in Active())
            {
                Vector3 p = obj.transform.position, s = obj.transform.localScale;
                screen.Append(Invariant($"  {obj.name} ({p.x:0.##}, {p.y:0.##}) scale ({s.x:0.##}, {s.y:0.##})"));
                foreach (var component in obj.components)
                {
                    screen.Append(component switch
                    {
                        Text text => " text \"" + text.text + "\"",
                        Image image => Invariant($" fill {image.fillAmount:0.##}"),
                        SpriteRenderer renderer when renderer.sprite != null => " sprite " + renderer.sprite.name,
                        Button => " button",
                        _ => "",
                    });
                }
                screen.Append('\n');
            }
            return screen.ToString();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            // Every frame lasts a fixed 0.02 s of game time scaled by timeScale, unlike Unity,
            // where deltaTime follows the real frame time.
            get { return 0.02f * timeScale; }
        }
    }

    public enum KeyCode
    {
        RightArrow, LeftArrow, A, D, Space, B, Escape, LeftShift, Mouse0,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        /// <summary>
        /// The axis name is ignored and any name reads the arrows or A and D, unlike Unity, which
        /// throws for an axis it doesn't define.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            return (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0)
                - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);
        }

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => last.Contains(KeyCode.Mouse0 + button) && !held.Contains(KeyCode.Mouse0 + button);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class LayerMask
    {
        public static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default";
        }

        public static string LayerToName(int layer) => names[layer] ?? "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}
