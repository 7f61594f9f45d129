// The host's part for story levels 17 to 19, 31 and 37 to 39: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsC
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
    }
}
