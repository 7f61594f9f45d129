// The host's part: the "Main" scene's objects (menu), as its scene file would hold them.
using UnityEngine;

public static class MainScene
{
    public static void Make()
    {
    }
}
