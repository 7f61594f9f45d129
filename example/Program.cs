// The start: the host's part of the Unity player. It starts the game on "Main" and plays it as a
// person would, printing what the screens show: the menu first, then a level that the menu loads,
// through its result and back to the menu.
public static class Program
{
    public static void Main()
    {
        MenuPlay.Play();
        LevelPlay.Play();
    }
}
