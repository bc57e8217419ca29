/*
 * Shows runs the program on a scene with a script of commands and splits what it prints at each
 * "scene " marker, so each show's output is one entry. Get finds a named object and returns one of
 * its components. Parallel runs are disabled because engine and LAN state such as Engine.all and
 * NetworkDiscovery.lan are static and shared.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // Starts the example on a scene with the commands, and returns what each show printed.
    public static string[] Shows(string commands, params string[] args)
    {
        var output = new StringWriter();
        Program.Run(args, new StringReader(commands), output);
        // Skip(1) drops any text printed before the first show, so shows[0] is the first show's
        // output.
        return output.ToString().Split("scene ").Skip(1).ToArray();
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}

public class ListTests
{
    [Fact]
    public void ClickingAListedButtonPrintsItsLabelAndChoLoadsTheLobby()
    {
        var output = new StringWriter();
        Program.Run(new[] { "list" }, new StringReader("show\nclick 456\nclick 789\nclick cho\n"), output);

        Assert.Contains("Text [Untagged] (0.00, 150.00, 0.00) 456\n", output.ToString());
        Assert.EndsWith("\n456\n789\n", output.ToString());
        Assert.Equal("lobby", Engine.scene);
    }
}
