// Stand-in for the engine's scene loading (see UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // The builders of the build's scenes, by build index, handed in by the host.
    public static Action[] scenes;

    public static void LoadScene(int sceneBuildIndex)
    {
        Object.objects.RemoveAll(o => !Object.kept.Contains(o));
        scenes[sceneBuildIndex]();
    }
}
