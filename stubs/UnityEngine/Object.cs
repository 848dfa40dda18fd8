// A stand-in for the Unity engine, written from what the game's scripts call: objects, components,
// the transform tree, copying (Instantiate) and removal (Destroy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Destroyed objects here only leave the live list and never compare equal to null, unlike
        /// Unity's.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.Destroy(obj, t);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copia = Instantiate(original);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        // Copies the object with its children and components; references inside the copied tree
        // point at the copies, the rest stay as they were.
        public static GameObject Instantiate(GameObject original)
        {
            var mapa = new Dictionary<Object, Object>();
            var copia = Copiar(original, null, mapa);
            foreach (var par in mapa)
            {
                if (par.Key is Transform || par.Key is GameObject) continue;
                for (var t = par.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Every field is copied, private ones too, whereas Unity copies only
                    // serialized fields.
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(par.Value, Mapear(f.GetValue(par.Key), mapa));
                    }
                }
            }
            return copia;
        }

        static GameObject Copiar(GameObject o, Transform padre, Dictionary<Object, Object> mapa)
        {
            // The copy keeps the original's name, whereas Unity adds "(Clone)".
            var c = new GameObject(o.name, o.transform.GetType()) { tag = o.tag };
            c.SetActive(o.activeSelf);
            mapa[o] = c;
            mapa[o.transform] = c.transform;
            c.transform.padre = padre;
            padre?.hijos.Add(c.transform);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.transform.localScale = o.transform.localScale;
            foreach (var comp in o.components.Skip(1))
            {
                var nuevo = (Component)Activator.CreateInstance(comp.GetType());
                nuevo.gameObject = c;
                c.components.Add(nuevo);
                mapa[comp] = nuevo;
            }
            foreach (var hijo in o.transform.hijos.ToList()) Copiar(hijo.gameObject, c.transform, mapa);
            return c;
        }

        static object Mapear(object valor, Dictionary<Object, Object> mapa)
        {
            if (valor is Object o && mapa.TryGetValue(o, out var copia)) return copia;
            if (valor is Object[] lista)
            {
                var nueva = (Object[])lista.Clone();
                for (int i = 0; i < nueva.Length; i++) nueva[i] = (Object)Mapear(nueva[i], mapa);
                return nueva;
            }
            return valor;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // A new object goes into the running scene; its transform is a RectTransform when asked for.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// An undefined tag gives an empty array here, whereas Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // The object itself first, then its parents.
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform padre;
        internal List<Transform> hijos = new List<Transform>();

        public Transform parent => padre;

        public Vector3 position
        {
            // Scale is ignored here, whereas Unity also applies the parent's scale to the local
            // position.
            get => padre == null ? localPosition : padre.position + padre.rotation * localPosition;
            set => localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
        }

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        // The world position and rotation stay as they were.
        public void SetParent(Transform p)
        {
            var pos = position;
            var rot = rotation;
            padre?.hijos.Remove(this);
            padre = p;
            p?.hijos.Add(this);
            position = pos;
            rotation = rot;
        }

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
