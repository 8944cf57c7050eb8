using UnityEngine;
using Xunit;

public class TexAnimHandlerTests
{
    [Fact]
    public void StartsOnAPlayer()
    {
        PlayerPrefs.DeleteAll();
        Engine.NewScene();
        var player = new GameObject("Player");
        player.AddComponent<MeshRenderer>();
        var handler = player.AddComponent<TexAnimHandler>();
        handler.Robot = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        for (int i = 0; i < 35; i++)
            Engine.Frame(0.02f);
        Assert.Same(handler.Robot[0], player.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Equal(new[] { true, false, false, false, false, false, false }, handler.Powers);
    }
}
