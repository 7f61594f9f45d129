/// <summary>
/// Story level 36: after the intro the player picks; Play then kills enamy, the character the
/// scene sets, and the result judges that death.
/// </summary>
public class Story36 : StoryLevel<Story36>
{
}
