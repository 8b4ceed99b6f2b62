// Stand-in for the Unity engine, not its code: one world per process, run a frame at a time by the host program,
// with the engine's static services that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host program drives and reads: levels, frames, the screen's controls, clicks and prefabs.</summary>
    public static class Host
    {
        /// <summary>Game time of one frame at timeScale 1.</summary>
        public const float frame = 0.02f;
        /// <summary>Makes level n, as a scene file would, once Application.LoadLevel has emptied the scene.</summary>
        public static Action<int> LevelBuilder;
        /// <summary>The objects in the scene.</summary>
        public static readonly List<GameObject> Scene = new();
        /// <summary>The GUI controls that the last frame drew.</summary>
        public static readonly List<GuiControl> Controls = new();
        public static bool HasQuit { get; internal set; }

        internal static readonly HashSet<GameObject> destroying = new();
        internal static readonly List<Invoke> invokes = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal static readonly HashSet<(Collider, Collider)> ignored = new(), touching = new();
        internal static double time;
        internal static int level = -1, loading = -1;
        internal static Vector2? click;
        static int frames;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        /// <summary>An object outside the scene, for the scripts to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            Scene.Remove(prefab);
            return prefab;
        }

        /// <summary>Clicks the centre of the last frame's button with this caption in the next frame; false where none is on screen.</summary>
        public static bool Click(string caption)
        {
            var button = Controls.Find(c => c.kind == "Button" && c.text == caption);
            click = button?.rect.center;
            return button != null;
        }

        /// <summary>Empties the world: no objects, time 0, no input, no level.</summary>
        public static void Reset()
        {
            Scene.Clear(); Controls.Clear(); destroying.Clear(); invokes.Clear(); coroutines.Clear(); ignored.Clear(); touching.Clear();
            time = 0; level = loading = -1; click = null; HasQuit = false; Time.timeScale = 1;
            Input.Reset();
        }

        /// <summary>Runs one frame; true where a level was loaded at its end.</summary>
        public static bool Step()
        {
            double elapsed = frame * Time.timeScale;
            time += elapsed;
            frames++;
            Input.NextFrame();
            foreach (var behaviour in Behaviours().Where(b => !b.awake)) Awake(behaviour);
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            if (elapsed > 0) Physics.Simulate((float)elapsed);
            foreach (var behaviour in Behaviours().Where(b => b.started)) Send(behaviour, "Update");
            foreach (var invoke in elapsed > 0 ? invokes.ToList() : new())
                if (invokes.Contains(invoke) && Due(invoke.due))
                {
                    invoke.due += invoke.rate;
                    Send(invoke.owner, invoke.method);
                }
            foreach (var coroutine in coroutines.ToList())
                if (coroutine.wake < 0 ? frames > coroutine.frame : Due(coroutine.wake)) Resume(coroutine);
            Controls.Clear();
            foreach (var behaviour in Behaviours()) Send(behaviour, "OnGUI");
            click = null;
            foreach (var gone in destroying) Remove(gone);
            destroying.Clear();
            bool loads = loading >= 0;
            if (loads)
            {
                Scene.Where(g => !g.kept).ToList().ForEach(Remove);
                level = loading;
                loading = -1;
                LevelBuilder(level);
            }
            invokes.RemoveAll(i => i.owner.gameObject.gone);
            coroutines.RemoveAll(c => c.owner.gameObject.gone);
            ignored.RemoveWhere(pair => pair.Item1.gameObject.gone || pair.Item2.gameObject.gone);
            touching.RemoveWhere(pair => pair.Item1.gameObject.gone || pair.Item2.gameObject.gone);
            return loads;
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Scene.ToList().SelectMany(g => g.Behaviours());

        static bool Due(double when) => time >= when - 1e-6;

        static void Remove(GameObject gone)
        {
            gone.gone = true;
            Scene.Remove(gone);
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awake = true;
            Send(behaviour, "Awake");
        }

        /// <summary>Calls the behaviour's method of that name, if it has one and it takes the value as it is; a method that
        /// returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour behaviour, string name, params object[] value)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            var parameters = method.GetParameters();
            if (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value.FirstOrDefault()))
            {
                Console.Error.WriteLine($"{key.Item1}.{name} can't take {value.FirstOrDefault() ?? "null"}: the message is not delivered");
                return;
            }
            var result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : value, null);
            if (result is IEnumerator routine) Run(behaviour, routine);
        }

        /// <summary>Runs a coroutine at once up to its first yield.</summary>
        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wake = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : -1;
            coroutine.frame = frames;
        }
    }

    public record GuiControl(string kind, Rect rect, string text);

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Host.time;
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Application
    {
        public static int loadedLevel => Host.level;

        /// <summary>Done at the end of the frame: the scene is emptied but for the objects kept by DontDestroyOnLoad.</summary>
        public static void LoadLevel(int index) => Host.loading = index;

        public static void Quit() => Host.HasQuit = true;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) Host.ignored.Add((collider1, collider2));
            else Host.ignored.RemoveWhere(pair => pair == (collider1, collider2) || pair == (collider2, collider1));
        }

        /// <summary>Moves the bodies, then sends OnTriggerEnter to both sides of each contact that began.</summary>
        internal static void Simulate(float elapsed)
        {
            foreach (var body in Host.Scene.Select(g => g.rigidbody).Where(r => r != null))
                body.position += body.velocity * elapsed;
            var colliders = Host.Scene.Select(g => g.collider).Where(c => c != null).ToList();
            var begun = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (pair.Item1.rigidbody == null && pair.Item2.rigidbody == null) continue;
                    if (Host.ignored.Contains(pair) || Host.ignored.Contains((pair.Item2, pair.Item1))) continue;
                    if (!pair.Item1.Overlaps(pair.Item2)) Host.touching.Remove(pair);
                    else if (Host.touching.Add(pair)) begun.Add(pair);
                }
            foreach (var (a, b) in begun)
            {
                foreach (var behaviour in a.gameObject.Behaviours()) Host.Send(behaviour, "OnTriggerEnter", b);
                foreach (var behaviour in b.gameObject.Behaviours()) Host.Send(behaviour, "OnTriggerEnter", a);
            }
        }
    }

    /// <summary>Records each control for the host; a button is pressed where the host's click for this frame lies in it.</summary>
    public static class GUI
    {
        public static Color backgroundColor = Color.white, contentColor = Color.white;

        public static void Box(Rect position, string text, GUIStyle style = null) => Host.Controls.Add(new("Box", position, text));

        public static void Label(Rect position, string text) => Host.Controls.Add(new("Label", position, text));

        public static bool Button(Rect position, string text)
        {
            Host.Controls.Add(new("Button", position, text));
            if (Host.click is not Vector2 point || !position.Contains(point)) return false;
            Host.click = null;
            return true;
        }
    }

    /// <summary>Holds what the host sets: axes, buttons, mouse buttons and the pointer.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        static readonly HashSet<string> buttons = new(), released = new(), up = new();
        static readonly HashSet<int> mouseButtons = new();

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        /// <summary>True in the frame after the host let the button go.</summary>
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);

        public static bool GetMouseButton(int button) => mouseButtons.Contains(button);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetButton(string buttonName, bool down)
        {
            if (down) buttons.Add(buttonName);
            else if (buttons.Remove(buttonName)) released.Add(buttonName);
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (down) mouseButtons.Add(button);
            else mouseButtons.Remove(button);
        }

        internal static void NextFrame()
        {
            up.Clear();
            up.UnionWith(released);
            released.Clear();
        }

        internal static void Reset()
        {
            axes.Clear(); buttons.Clear(); released.Clear(); up.Clear(); mouseButtons.Clear();
            mousePosition = default;
        }
    }
}
