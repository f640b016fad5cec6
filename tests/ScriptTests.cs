using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a script into a new scene and plays it on the stand-in's player loop, as the example does.
public class ScriptTests
{
    const float frame = 0.02f;
    const string Ghost = "OpenURL http://arcade.example/ghost-team-shooter/";
    static StringWriter output;

    static T Load<T>() where T : MonoBehaviour, new()
    {
        Player.scene.Clear();
        (Screen.width, Screen.height) = (728, 480);
        Console.SetOut(output = new StringWriter());
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static void Click(float x, float y)
    {
        Input.Press(0, x, y);
        Player.Frame(frame);
        Input.Release(0);
    }

    // What the scripts did, less the lines of downloads that end in the background.
    static string[] Effects() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries)
        .Where(line => !line.StartsWith("WWW ")).ToArray();

    [Fact]
    public void SplashRestoresTimeOpensLogoAndLoadsMainAfterFourSeconds()
    {
        Time.timeScale = 0;
        Load<splash>();
        Click(10, 10);
        Assert.Equal(new[] { Ghost }, Effects());
        for (int i = 1; i < 250; i++)
        {
            Player.Frame(frame);
            if (i < 199) Assert.DoesNotContain("LoadLevel main", Effects());
        }
        Assert.Single(Effects(), "LoadLevel main");
    }
}
