using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // Starts the example on SCENE with the commands, and returns what it printed.
    public static string Run(string commands, params string[] args)
    {
        var output = new StringWriter();
        Program.Run(args, new StringReader(commands), output);
        return output.ToString();
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }
}

public class ListTests
{
    [Fact]
    public void ClickingAListedButtonPrintsItsLabelAndChoLoadsTheLobby()
    {
        string output = Game.Run("show\nclick 456\nclick 789\nclick cho\n", "list");

        Assert.Contains("Text [Untagged] (0.00, 150.00, 0.00) 456", output);
        Assert.EndsWith("456\n789\n", output.Replace("\r", ""));
        Assert.Equal("lobby", Engine.scene);
        Assert.True(Game.Find("no1").activeInHierarchy);
    }
}
