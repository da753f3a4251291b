// One test a job, through the example's scene; PlayerStats is static, so the tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    private readonly Scene scene = new Scene();

    public JobTests()
    {
        Scene.Play(1);
    }

    [Fact]
    public void Move()
    {
        Scene.Hold(KeyCode.D, 25);
        Scene.Hold(KeyCode.W, 10);
        Assert.Equal(2.5f, scene.player.transform.position.x, 3);
        Assert.Equal(1f, scene.player.transform.position.y, 3);
    }
}
