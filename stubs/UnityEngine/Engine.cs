// Stand-in for the Unity engine: the frame loop that the host drives, and scene loading. Engine is
// the stand-in's own driver; SceneManager has only the members that the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Engine {
        public const float fixedDeltaTime = 0.02f;
        static int frame, physicsSteps;

        class Timer {
            public MonoBehaviour owner;
            public int frame;
            public float time;
            public Action call;
        }
        static readonly List<Timer> timers = new List<Timer>();

        /// <summary>
        /// One frame: Start on new scripts, FixedUpdate and a physics step every 0.02 s of game
        /// time, Update, then the Invokes and coroutines that are due. Scripts go in the order
        /// their objects, then their components, were made.
        /// </summary>
        public static void Frame() {
            frame++;
            Time.time = frame / 60f;
            Input.NextFrame();
            Each(script => {
                script.started = true;
                script.Send("Start");
            }, starting: true);
            while ((physicsSteps + 1) * fixedDeltaTime <= frame / 60.0 + 1e-9) {
                physicsSteps++;
                Each(script => script.Send("FixedUpdate"));
                Physics2D.Step(fixedDeltaTime);
            }
            Each(script => script.Send("Update"));
            foreach (Timer timer in timers.ToList()) {
                if (timer.owner && (timer.frame == frame || timer.time > Time.time)) continue;
                timers.Remove(timer);
                if (timer.owner) timer.call();
            }
        }

        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        /// <summary>Calls the started scripts, or with starting, the ones not started yet.</summary>
        static void Each(Action<MonoBehaviour> call, bool starting = false) {
            foreach (GameObject go in SceneManager.objects.ToList()) {
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList()) {
                    if (script && go.activeInHierarchy && script.enabled && script.started != starting) call(script);
                }
            }
        }

        /// <summary>Calls back after the delay, no sooner than the next frame, unless the owner is destroyed.</summary>
        internal static void Schedule(MonoBehaviour owner, float delay, Action call) {
            timers.Add(new Timer { owner = owner, frame = frame, time = Time.time + delay - 1e-5f, call = call });
        }

        /// <summary>As in Unity, a script's exception is logged and the game goes on.</summary>
        internal static void Guard(Action call) {
            try { call(); }
            catch (Exception e) { Console.WriteLine("Exception: " + (e.InnerException ?? e)); }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>The scene's objects in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds a scene by name; the host registers them. A scene without one loads empty.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string current = "";

        public static void LoadScene(string sceneName) {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Object.Destroy(go);
            current = sceneName;
            if (builders.TryGetValue(sceneName, out Action build)) build();
        }
    }
}
