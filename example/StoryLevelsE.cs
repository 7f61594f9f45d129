// The host's part for story levels 56 to 60: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsE
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
    }
}
