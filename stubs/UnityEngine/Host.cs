// Stand-in for the Unity engine (it draws nothing): the frame loop and coroutines. Host is not
// Unity's API; it is the small part that the example host drives the game with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double fResume;
            public int nFrame;
        }

        static readonly List<Routine> arrRoutine = new List<Routine>();
        internal static readonly List<Object> arrDestroy = new List<Object>();
        internal static string strSceneToLoad;
        static int nFrame;

        /// <summary>
        /// The root objects of the scene, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> Roots = new List<GameObject>();

        public static string LoadedScene { get; private set; }

        public static void Press()
        {
            Input.isDown = true;
        }

        public static void Release()
        {
            Input.isUp = true;
        }

        public static void SetNetwork(bool isOn)
        {
            Application.internetReachability = isOn ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        }

        /// <summary>
        /// Runs one frame: Start for behaviours that have not started, Update, the coroutines that
        /// are due, then the destroys and the scene load asked for during the frame.
        /// </summary>
        public static void Frame()
        {
            nFrame++;
            List<MonoBehaviour> arrBehaviour = Roots.ToList().SelectMany(Behaviours).ToList();

            foreach (MonoBehaviour behaviour in arrBehaviour.Where(IsRunning).ToList())
            {
                if (!behaviour.isStarted)
                {
                    behaviour.isStarted = true;
                    behaviour.Call("Start", null);
                }
            }

            foreach (MonoBehaviour behaviour in arrBehaviour)
            {
                // One woken during this frame's updates starts next frame, before its first Update.
                if (behaviour.isStarted && IsRunning(behaviour))
                {
                    behaviour.Call("Update", null);
                }
            }

            foreach (Routine routine in arrRoutine.ToList())
            {
                if (routine.nFrame < nFrame && routine.fResume <= nFrame * (double)Time.deltaTime + 1e-6 && arrRoutine.Contains(routine))
                {
                    Step(routine);
                }
            }

            Input.isDown = false;
            Input.isUp = false;

            foreach (Object obj in arrDestroy.ToList())
            {
                if (obj is GameObject objGame)
                {
                    objGame.Remove();
                }
                else if (obj is Component component)
                {
                    component.isDestroyed = true;
                    component.gameObject.arrComponent.Remove(component);
                }
            }

            arrDestroy.Clear();

            if (strSceneToLoad != null)
            {
                Roots.ToList().ForEach(obj => obj.Remove());
                LoadedScene = strSceneToLoad;
                strSceneToLoad = null;
                Console.WriteLine("scene " + LoadedScene + " loaded");
            }

            Prune();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine added = new Routine { owner = owner, routine = routine };
            arrRoutine.Add(added);
            Step(added);
        }

        /// <summary>
        /// Stops the routines of behaviours that are destroyed or no longer active.
        /// </summary>
        internal static void Prune()
        {
            arrRoutine.RemoveAll(routine => routine.owner == null || !routine.owner.gameObject.activeInHierarchy);
        }

        static void Step(Routine routine)
        {
            routine.nFrame = nFrame;

            if (!routine.routine.MoveNext())
            {
                arrRoutine.Remove(routine);
            }
            else if (routine.routine.Current is WaitForSeconds wait)
            {
                routine.fResume = nFrame * (double)Time.deltaTime + wait.fSeconds;
            }
            else
            {
                routine.fResume = 0;
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject obj)
        {
            return obj.arrComponent.OfType<MonoBehaviour>().Concat(obj.transform.Cast<Transform>().SelectMany(child => Behaviours(child.gameObject)));
        }

        static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }
    }
}
