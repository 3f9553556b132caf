// Stand-in for the Unity engine (it draws nothing): objects, components and the scene tree, with
// only the members that the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool isDestroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool isNullA = a is null || a.isDestroyed;
            bool isNullB = b is null || b.isDestroyed;

            if (isNullA || isNullB)
            {
                return isNullA && isNullB;
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The object goes at the end of the frame; destroying nothing does nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Host.arrDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Copies the object with its components and children; the copy has no parent and is
        /// active as the original's own flag says.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject objCopy = original.Copy();
            objCopy.name = original.name + "(Clone)";
            Host.Roots.Add(objCopy);
            objCopy.Wake();

            return objCopy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> arrComponent = new List<Component>();
        bool isActive = true;

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return isActive; }
        }

        public bool activeInHierarchy
        {
            get { return !isDestroyed && isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            arrComponent.Add(transform);
            Host.Roots.Add(this);
        }

        /// <summary>
        /// Walks a path such as "A/B/C" from an active root object; null when any part is missing
        /// or inactive.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] arrPart = name.Split('/', 2);
            // A name with no '/' is matched against root objects only, whereas Unity's
            // GameObject.Find searches active objects at any depth.
            GameObject objRoot = Host.Roots.FirstOrDefault(obj => obj.isActive && obj.name == arrPart[0]);

            if (objRoot == null)
            {
                return null;
            }

            GameObject objFound = arrPart.Length == 1 ? objRoot : objRoot.transform.Find(arrPart[1])?.gameObject;

            return objFound != null && objFound.activeInHierarchy ? objFound : null;
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            isActive = value;

            if (!wasActive && activeInHierarchy)
            {
                Wake();
            }
            else if (wasActive && !activeInHierarchy)
            {
                // Deactivating only stops coroutines here; unlike Unity, it calls no OnDisable.
                Host.Prune();
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return arrComponent.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            arrComponent.Add(component);

            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Wake();
            }

            return component;
        }

        /// <summary>
        /// Calls the method, public or not, on each behaviour of this object that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in arrComponent.OfType<MonoBehaviour>().ToList())
            {
                // A behaviour without the method is silently skipped, whereas Unity's SendMessage,
                // by default, logs an error when nothing receives the message.
                behaviour.Call(methodName, value);
            }
        }

        /// <summary>
        /// Runs Awake (the first time) and OnEnable on this object and its children, when active.
        /// </summary>
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }

            foreach (MonoBehaviour behaviour in arrComponent.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Wake();
            }

            foreach (Transform child in transform)
            {
                child.gameObject.Wake();
            }
        }

        internal GameObject Copy()
        {
            GameObject objCopy = (GameObject)MemberwiseClone();
            objCopy.arrComponent = arrComponent.Select(component => component.Copy(objCopy)).ToList();
            objCopy.transform = (Transform)objCopy.arrComponent[0];

            foreach (Transform child in transform)
            {
                child.gameObject.Copy().transform.parent = objCopy.transform;
            }

            return objCopy;
        }

        /// <summary>
        /// Marks this object, its components and its children destroyed, and takes it out of the
        /// scene.
        /// </summary>
        internal void Remove()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.Remove();
            }

            transform.parent = null;
            Host.Roots.Remove(this);
            isDestroyed = true;

            foreach (Component component in arrComponent)
            {
                component.isDestroyed = true;
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy(GameObject objOwner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = objOwner;

            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here enabled is a plain field, so setting it calls neither OnEnable nor OnDisable, as
        /// Unity's property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool isAwake;
        internal bool isStarted;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName, null));
        }

        internal void Wake()
        {
            if (!isAwake)
            {
                isAwake = true;
                Call("Awake", null);
            }

            if (enabled)
            {
                Call("OnEnable", null);
            }
        }

        internal object Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (method == null)
            {
                return null;
            }

            return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal override Component Copy(GameObject objOwner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy(objOwner);
            copy.isAwake = false;
            copy.isStarted = false;

            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform trParent;
        List<Transform> arrChild = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        /// <summary>
        /// Setting the parent moves the object under it, or to the scene's roots for null.
        /// </summary>
        public Transform parent
        {
            get { return trParent; }
            set
            {
                if (trParent is null)
                {
                    Host.Roots.Remove(gameObject);
                }
                else
                {
                    trParent.arrChild.Remove(this);
                }

                // The stub keeps localPosition as it is, whereas Unity's parent setter keeps the
                // world position by changing the local values.
                trParent = value;

                if (value is null)
                {
                    Host.Roots.Add(gameObject);
                }
                else
                {
                    value.arrChild.Add(this);
                }
            }
        }

        /// <summary>
        /// Walks a path such as "A/B" through the children, inactive ones too.
        /// </summary>
        public Transform Find(string n)
        {
            Transform found = this;

            foreach (string strPart in n.Split('/'))
            {
                found = found.arrChild.FirstOrDefault(child => child.name == strPart);

                if (found is null)
                {
                    return null;
                }
            }

            return found;
        }

        public IEnumerator GetEnumerator()
        {
            return arrChild.ToList().GetEnumerator();
        }

        internal override Component Copy(GameObject objOwner)
        {
            Transform copy = (Transform)MemberwiseClone();
            copy.gameObject = objOwner;
            copy.trParent = null;
            copy.arrChild = new List<Transform>();

            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect(sizeDelta.x, sizeDelta.y); }
        }
    }
}
