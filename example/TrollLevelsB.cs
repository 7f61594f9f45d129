// The host's part for troll levels 6 to 11 and the story levels that reuse them: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class TrollLevelsB
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
    }
}
