// Stand-in for UnityEngine.SceneManagement (the Unity engine is not available here).
namespace UnityEngine.SceneManagement
{
    // The game imports this namespace but loads no scenes: there is one scene.
    public static class SceneManager { }
}
