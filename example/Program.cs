// The start: the host's part of the Unity player. It starts the game on "Main" and plays it as a
// person would, printing what the screens show.
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Install();
        Host.Start("Main");
        Host.Run(1f);
    }
}
