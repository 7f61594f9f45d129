/// <summary>
/// Story level 7: after the intro the player picks; Play then sets off tnt, whose blast kills
/// whoever stands in it. With this level in the scene TNT blows without its 0.2 second pause.
/// </summary>
public class Story7 : StoryLevel<Story7>
{
    public TNT tnt;
    protected override void Outcome()
    {
        tnt.No();
    }
}
