// A stand-in for Unity's scene manager.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> scenes = [];

    public static void LoadScene(string name)
    {
        Object.scene.ForEach(Object.Destroy);
        Object.scene.Clear();
        // Builds the scene at once, unlike Unity, which finishes the load in the next frame.
        scenes[name]();
        Object.Broadcast("Start");
    }
}
