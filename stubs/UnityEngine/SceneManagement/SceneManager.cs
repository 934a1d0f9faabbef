// A stand-in for the Unity engine: scenes by build index, each built by the builder that the host
// registered for it.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects() => Engine.roots.ToArray();
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, System.Action> builders = new Dictionary<int, System.Action>();
        static Scene active;
        static int? pending;

        /// <summary>The host's part: what builds the scene of this build index.</summary>
        public static void Register(int buildIndex, System.Action build) => builders[buildIndex] = build;

        public static Scene GetActiveScene() => active;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        /// <summary>
        /// Destroys the objects of the running scene and builds the pending one; its scripts are
        /// woken and started before the next frame.
        /// </summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            active.buildIndex = pending.Value;
            pending = null;
            Engine.roots.Clear();
            builders[active.buildIndex]();
            Engine.Send(null);
        }
    }
}
