// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), and the empty
// UnityEngine.UI that DecoScene's using needs.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's scene layouts by build index.</summary>
        public static readonly Dictionary<int, Action> layouts = new Dictionary<int, Action>();

        /// <summary>Destroys all but the DontDestroyOnLoad objects, then lays out the scene.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject obj in Engine.objects.ToArray())
                if (!obj.kept && obj.transform.parent == null) Object.DestroyImmediate(obj);
            layouts[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UI { }
