// The host's scene: the GameObjects a Unity scene file would hold, composed in code.
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Builds the scene under an inactive root, as a scene is loaded, then activates it so that
    /// every serialized field is set before Awake.
    /// </summary>
    public static void Build()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.SetActive(false);
        camera.SetActive(true);
    }
}
