// Stand-in for the Unity engine (not the engine itself): its own part, which the example calls.
// RunFrame runs one frame of the scene; UnloadScene destroys every object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Sets the frame's time, calls Start before the first Update, then Update, the due Invokes,
        // OnTriggerEnter for new overlaps with a trigger, and OnGUI.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.gameObject.activeSelf))
            {
                call(behaviour, "Update");
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target)
                {
                    call(due.target, due.method);
                }
            }
            // Trigger enters come here, after Update and the due Invokes, unlike Unity, where they
            // come from the physics step before Update.
            sendTriggerEnters();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.gameObject.activeSelf))
            {
                call(behaviour, "OnGUI");
            }
        }

        public static void UnloadScene()
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                destroy(gameObject);
            }
            invokes.Clear();
            touching.Clear();
        }

        private static void sendTriggerEnters()
        {
            List<Collider> colliders = Physics.colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any box overlap with one trigger side counts, with no Rigidbody needed,
                    // unlike Unity, which needs a Rigidbody or CharacterController on one side.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.intersects(b.bounds))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            sendMessage(a.gameObject, "OnTriggerEnter", new object[] { b });
                            sendMessage(b.gameObject, "OnTriggerEnter", new object[] { a });
                        }
                    }
                }
            }
            touching = now;
        }

        internal static void invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.time + delay));
        }

        internal static void sendMessage(GameObject gameObject, string method, object[] value)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                call(behaviour, method, value);
            }
        }

        // Message methods are found by name on the class and its base classes, private ones too; with
        // a value, one that takes it is preferred to one that takes no parameter.
        internal static void call(Component target, string method, object[] value = null)
        {
            List<MethodInfo> found = new List<MethodInfo>();
            for (Type type = target.GetType(); type != typeof(Component); type = type.BaseType)
            {
                found.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == method));
            }
            MethodInfo withValue = value == null ? null : found.FirstOrDefault(m => m.GetParameters().Length == 1 && (value[0] == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value[0])));
            MethodInfo chosen = withValue ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
            try
            {
                chosen?.Invoke(target, chosen.GetParameters().Length == 0 ? null : value);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            obj.destroyed = true;
        }

        // Copies the object with its components' public fields, points references to the original or
        // its components at the copy's own, and wakes the copy, active.
        internal static GameObject copy(GameObject original)
        {
            // Unlike Unity's Instantiate, the copy is active even when the original is inactive,
            // and only public fields are copied, not private serialized ones.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.layer = original.layer;
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                Component copied = (Component)Activator.CreateInstance(component.GetType());
                copied.gameObject = copy;
                copy.components.Add(copied);
                copies[component] = copied;
            }
            foreach (Component component in original.components)
            {
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(component);
                    object copiedValue;
                    field.SetValue(copies[component], value != null && copies.TryGetValue(value, out copiedValue) ? copiedValue : value);
                }
            }
            foreach (Component component in copy.components.ToList())
            {
                call(component, "Awake");
            }
            return copy;
        }
    }
}
