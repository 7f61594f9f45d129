// The host's part (see shared/DESIGN.md): the engine stand-in's own scene making, not a Unity file.
// On each scene load it makes the objects that scene's file would hold, as blank placeholders with the
// names, children, tags, components and field values that the scripts look up.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    // A clean engine with the build's scenes and the scene makers hooked in.
    public static void Install()
    {
        Host.Reset();
        Host.BuildScenes.Add("Main");
        for (int i = 1; i <= 60; i++) Host.BuildScenes.Add("StoryLv" + i);
        for (int i = 1; i <= 40; i++) Host.BuildScenes.Add("Level" + i);
        for (int i = 1; i <= 11; i++) Host.BuildScenes.Add("TrollLv" + i);
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Main") MainScene.Make();
            else LevelScenes.Make(scene.name);
        };
    }
}
