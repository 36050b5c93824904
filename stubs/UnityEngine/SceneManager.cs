// Stand-in for the Unity engine: scene loading.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager {
    public static event Action<int> sceneLoaded;

    public static void LoadScene(int sceneBuildIndex) {
        // Loads at once; Unity loads in the next frame.
        foreach (var gameObject in GameObject.all.ToArray()) Object.Destroy(gameObject);
        Time.timeSinceLevelLoad = 0;
        sceneLoaded?.Invoke(sceneBuildIndex);
    }
}
