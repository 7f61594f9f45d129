using UnityEngine;
using Xunit;

public class SmokeTest : GameTest
{
    [Fact]
    public void MainLoads()
    {
        Host.Start("Main");
        Host.Run(0.1f);
        Assert.Empty(Host.Errors);
    }
}
