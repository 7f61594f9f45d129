// The host's part: the level scenes' objects (the level frame and each level's own), as their scene
// files would hold them.
using UnityEngine;

public static class LevelScenes
{
    public static void Make(string scene)
    {
    }
}
