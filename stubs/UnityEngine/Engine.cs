// A stand-in for the Unity engine, written from what the game's scripts call: time, input, scene
// loading and the frame loop that runs the scripts, moves the bodies and reports their contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frames;
        public static float deltaTime => 0.02f;
        public static float time => frames * 0.02f;
    }

    public static class Input
    {
        static HashSet<string> abajo = new HashSet<string>(), pulsados = new HashSet<string>();
        static Dictionary<string, float> ejes = new Dictionary<string, float>();

        // Set by the host: the buttons go down on the next frame and stay held, the axes keep
        // their values, until the next call.
        public static void Set(IEnumerable<string> buttons, IDictionary<string, float> axes)
        {
            abajo = new HashSet<string>(buttons);
            pulsados = new HashSet<string>(buttons);
            ejes = new Dictionary<string, float>(axes);
        }

        internal static void FinDeFrame() => abajo.Clear();
        public static bool GetButtonDown(string buttonName) => abajo.Contains(buttonName);
        public static bool GetButton(string buttonName) => pulsados.Contains(buttonName);
        public static float GetAxis(string axisName) => ejes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();
        static List<(GameObject obj, float cuando)> borrados = new List<(GameObject, float)>();
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static string pendiente;

        // Builds a scene by name; set by the host.
        public static Action<string> builder;
        public static string scene { get; private set; }

        // The running scene's objects go and the named one is built.
        public static void Load(string name)
        {
            objects.Clear();
            iniciados.Clear();
            borrados.Clear();
            contactos.Clear();
            pendiente = null;
            scene = name;
            builder(name);
        }

        internal static void LoadAtEndOfFrame(string name) => pendiente = name;

        // Takes an object and its children out of the scene, to be copied with Instantiate.
        public static void Prefab(GameObject obj)
        {
            objects.Remove(obj);
            contactos.RemoveWhere(p => p.Item1.gameObject == obj || p.Item2.gameObject == obj);
            foreach (var h in obj.transform.hijos) Prefab(h.gameObject);
        }

        internal static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static void Destroy(GameObject obj, float t) => borrados.Add((obj, Time.time + t));

        public static void Frame()
        {
            var vivos = Live();
            var scripts = vivos.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts) if (iniciados.Add(s)) Call(s, "Start", null);
            foreach (var s in scripts) Call(s, "FixedUpdate", null);
            foreach (var rb in vivos.SelectMany(g => g.components.OfType<Rigidbody>()))
            {
                rb.transform.position += rb.velocity * Time.deltaTime;
            }
            Contactos();
            foreach (var s in scripts) Call(s, "Update", null);
            foreach (var b in borrados.Where(b => b.cuando <= Time.time + 1e-4f).ToList())
            {
                borrados.Remove(b);
                b.obj.transform.padre?.hijos.Remove(b.obj.transform);
                Prefab(b.obj);
            }
            Time.frames++;
            Input.FinDeFrame();
            if (pendiente != null) Load(pendiente);
        }

        // Every two overlapping colliders of different objects: triggers get Enter, Stay and Exit,
        // solid ones OnCollisionEnter once when they meet.
        static void Contactos()
        {
            var cols = Live().SelectMany(g => g.components.OfType<Collider>()).ToList();
            var ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    ahora.Add((a, b));
                    bool nuevo = !contactos.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (nuevo) Ambos(a, b, "OnTriggerEnter");
                        Ambos(a, b, "OnTriggerStay");
                    }
                    else if (nuevo)
                    {
                        Enviar(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Enviar(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            foreach (var (a, b) in contactos.Where(p => !ahora.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Ambos(a, b, "OnTriggerExit");
            }
            contactos = ahora;
        }

        static void Ambos(Collider a, Collider b, string metodo)
        {
            Enviar(a.gameObject, metodo, b);
            Enviar(b.gameObject, metodo, a);
        }

        static void Enviar(GameObject g, string metodo, object arg)
        {
            foreach (var s in g.components.OfType<MonoBehaviour>().ToList()) Call(s, metodo, arg);
        }

        // Start, Update, FixedUpdate and the contact messages are found by name, private ones too.
        static void Call(MonoBehaviour s, string metodo, object arg)
        {
            if (!s.gameObject.activeInHierarchy) return;
            var clave = (s.GetType(), metodo);
            if (!metodos.TryGetValue(clave, out var m))
            {
                metodos[clave] = m = s.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            m?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadAtEndOfFrame(sceneName);
    }
}
