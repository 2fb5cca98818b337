// Stand-in for Unity's scene loading.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action<int> build;
    public static int? next;
    public static void LoadScene(int scene) => next = scene;
}
