// One test a job of the game (shared/jobs.md), run through the scripts as the example's scenes
// join them, on the engine stand-in's frames and input.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static void Play(params string[] commands)
    {
        foreach (var c in commands) Game.Run(c);
    }

    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void Job02_TitleClickStopsMusicPlaysClickAndLoadsGame()
    {
        Game.Start();
        var title = Get<AudioSource>("Title");
        Assert.True(title.isPlaying);
        Play("click Title");
        Assert.False(title.isPlaying);
        Assert.Equal("Click", Assert.Single(title.oneShots).name);
        Assert.Equal("Yandere", Host.scene);
    }
}
