// Stand-in for the MadLevelManager level-manager asset: loading a scene by name, the loading screen
// and the sprite of its bar (nothing is drawn).
using System;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static void LoadLevelByName(string levelName) { Application.LoadLevel(levelName); }
    }

    /// <summary>Loads the scene at index level over loadingTime game seconds, reporting progress
    /// from 0 to 1, then opens it.</summary>
    public class MadLevelLoadingScreen : MonoBehaviour
    {
        public int level;
        public float loadingTime;
        public float progress;

        void Update()
        {
            progress = Math.Min(1, progress + Time.deltaTime / loadingTime);
            if (progress == 1) Application.LoadLevel(level);
        }
    }

    public class MadSprite : MonoBehaviour
    {
        public float fillValue;
    }
}
