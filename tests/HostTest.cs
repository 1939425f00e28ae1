using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh on the menu.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Host.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();
}
