/// <summary>
/// The game mode a level runs in (Managerlv.AdModStyle). MOD 1 to 3 in the saved settings map to
/// these in order; story is the default.
/// </summary>
public enum Mod { story, domino, troll }
