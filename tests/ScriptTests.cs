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
    /// <summary>
    /// At 0.02 s a frame, 200 frames make four seconds and 50 make one.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Cases append a path to these prefixes, such as Zombie + "like/".
    /// </summary>
    const string Zombie = "OpenURL http://arcade.example/zombie-strike-2/", Ghost = "OpenURL http://arcade.example/ghost-team-shooter/";
    static StringWriter output;

    // Downloads that a test does not serve go to a loopback port where nothing listens, and fail at once.
    static ScriptTests() => HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");

    /// <summary>
    /// Console is redirected before the object is built, so output from the script's Main is
    /// captured too.
    /// </summary>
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

    /// <summary>
    /// A null expected means the click must print nothing at all.
    /// </summary>
    static void AssertClick<T>(float x, float y, string expected) where T : MonoBehaviour, new()
    {
        Load<T>();
        Click(x, y);
        Assert.Equal(expected == null ? new string[0] : new[] { expected }, Effects());
    }

    [Fact]
    public void SplashRestoresTimeOpensLogoAndLoadsMainAfterFourSeconds()
    {
        // Zero is set before loading, so the later LoadLevel only happens if the script restores
        // the time scale; otherwise deltaTime stays 0 and no wait ever counts down.
        Time.timeScale = 0;
        Load<splash>();
        Click(10, 10);
        Assert.Equal(new[] { Ghost }, Effects());
        // Together with the click frame, the frames before i = 199 cover 199 × 0.02 = 3.98 s, and
        // none may load main; Single then requires exactly one load by 250 frames.
        for (int i = 1; i < 250; i++)
        {
            Player.Frame(frame);
            if (i < 199) Assert.DoesNotContain("LoadLevel main", Effects());
        }
        Assert.Single(Effects(), "LoadLevel main");
    }

    [Theory]
    [InlineData(200, 220, Zombie + "more-games/")]
    [InlineData(200, 250, "LoadLevel level-1")]
    [InlineData(200, 290, Zombie + "like/")]
    [InlineData(200, 330, Zombie + "download/")]
    [InlineData(300, 50, "LoadLevel ")]
    [InlineData(200, 450, Zombie + "more-games/")]
    public void MainMenuScreenButtons(float x, float y, string expected) => AssertClick<MainMenuScreen>(x, y, expected);

    [Theory]
    [InlineData("200 OK", "http://cdn.portal.example/wp-content/uploads/ads.png")]
    [InlineData("404 Not Found", null)]
    public void MainMenuScreenDrawsDownloadedAdAndOpensAdsPage(string status, string drawn)
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // Pointing the default proxy at this listener sends every download here, so the status
        // argument decides the outcome whatever host the script names.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        // Serves every request until stopped: downloads that earlier tests started may reach it too.
        Task.Run(async () =>
        {
            while (true)
            {
                using TcpClient client = await server.AcceptTcpClientAsync();
                StreamReader request = new StreamReader(client.GetStream());
                // Reads request header lines up to the blank line that ends them.
                while (await request.ReadLineAsync() is { Length: > 0 }) { }
                // The three-byte body and Connection: close let the client finish without waiting
                // for more.
                await client.GetStream().WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: 3\r\nConnection: close\r\n\r\nPNG"));
            }
        });
        Load<MainMenuScreen>();
        Rect adButton = new Rect(384, 150, 300, 250);
        string Ad() => GUI.drawn.Single(control => control.rect.Equals(adButton)).content;
        // Ad() runs Single over the drawn controls, which throws until the ad button has been
        // drawn, so frame 0 is played before checking; after that, frames run until the ad shows
        // or the 404 is logged, up to 500 × 10 ms.
        for (int i = 0; i < 500 && (i == 0 || Ad() == null && !output.ToString().Contains("404")); i++)
        {
            Thread.Sleep(10);
            Player.Frame(frame);
        }
        server.Stop();
        Assert.Equal(drawn, Ad());
        // The point (500, 300) lies inside the ad button, which spans x 384 to 684 and y 150 to
        // 400.
        Click(500, 300);
        Assert.Equal(new[] { "OpenURL http://arcade.example/ads/" }, Effects());
    }

    [Theory]
    [InlineData(300, 180, Ghost)]
    [InlineData(300, 220, "LoadLevel level-1")]
    [InlineData(300, 250, Ghost + "like/")]
    [InlineData(300, 290, Ghost + "download/")]
    [InlineData(500, 420, Ghost)]
    public void GhostTeamStartMenuButtons(float x, float y, string expected) => AssertClick<GhostTeamStartMenu>(x, y, expected);

    [Theory]
    [InlineData(300, 250, Ghost)]
    [InlineData(300, 290, "LoadLevel main")]
    [InlineData(500, 420, Ghost)]
    public void GhostTeamMenuFreesCursorAndButtons(float x, float y, string expected)
    {
        (Screen.lockCursor, Cursor.visible) = (true, false);
        AssertClick<GhostTeamMenu>(x, y, expected);
        Assert.False(Screen.lockCursor);
        Assert.True(Cursor.visible);
    }

    [Theory]
    [InlineData(300, 220, "LoadLevel level-1")]
    [InlineData(300, 250, "OpenURL http://arcade.example/dead-zone-sniper/")]
    [InlineData(500, 420, "OpenURL http://arcade.example/dead-zone-sniper/")]
    [InlineData(10, 10, null)]
    public void DeadZoneMenuButtons(float x, float y, string expected) => AssertClick<DeadZoneMenu>(x, y, expected);

    [Fact]
    public void EnemySpawnerSpawnsWavesWhileThePlayerStaysThenGoes()
    {
        EnemySpawner spawner = Load<EnemySpawner>();
        (spawner.amountEnemies, spawner.enemiesToSpawnAtTheSameTime) = (3, 2);
        spawner.enemyPrefabs = new[] { new GameObject("Enemy1"), new GameObject("Enemy2") };
        spawner.spawnPoints = Enumerable.Range(0, 3).Select(i => new GameObject("Point" + i).transform).ToArray();
        for (int i = 0; i < 3; i++) spawner.spawnPoints[i].position = new Vector3(i, 0, 2 * i);
        spawner.disableRenderers = new[] { new GameObject("Mesh").AddComponent<MeshRenderer>() };
        var spawns = from prefab in spawner.enemyPrefabs from point in spawner.spawnPoints
                     select $"Instantiate {prefab.name}(Clone) at {point.position}";
        Collider enemy = new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Collider>();
        Collider player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();

        // Only an Enemy-tagged collider stays for five seconds: nothing may spawn, yet the
        // renderer must end up disabled.
        for (int i = 0; i < 250; i++)
        {
            spawner.OnTriggerStay(enemy);
            Player.Frame(frame);
        }
        Assert.Empty(Effects());
        Assert.False(spawner.disableRenderers[0].enabled);
        int waves = 0;
        // The variable last starts at 0, so the first wave is timed from the loop's start.
        for (int i = 1, last = 0; i < 1000 && Player.scene.Contains(spawner.gameObject); i++)
        {
            int before = Effects().Length;
            spawner.OnTriggerStay(player);
            Player.Frame(frame);
            string[] wave = Effects()[before..];
            // Frames that print nothing, or only the final Destroy, are not waves.
            if (wave.Length == 0 || wave[0].StartsWith("Destroy")) continue;
            // Waves must lie 2 to 4 seconds apart, give or take a frame: 1.98 to 4.02 s.
            Assert.InRange((i - last) * frame, 2 - frame, 4 + frame);
            Assert.Equal(2, wave.Length);
            // Each spawn must be one of the six prefab and point pairs.
            Assert.All(wave, line => Assert.Contains(line, spawns));
            (last, waves) = (i, waves + 1);
        }
        Assert.Equal(3, waves);
        Assert.Equal("Destroy EnemySpawner", Effects()[^1]);
        Assert.DoesNotContain(spawner.gameObject, Player.scene);
    }

    [Fact]
    public void ScopeShowsCentredCameraAndOverlayOnlyWhileRightButtonHeld()
    {
        scope aim = Load<scope>();
        aim.scopeCam = new GameObject("ScopeCamera").AddComponent<Camera>();
        aim.texScope = new Texture { name = "texScope" };
        (Screen.width, Screen.height) = (800, 600);
        Input.Press(1);
        Player.Frame(frame);
        Assert.True(aim.scopeCam.enabled);
        // The 196-pixel camera is centred on the 800 × 600 screen: 302 + 98 = 400 and 202 + 98 =
        // 300.
        Assert.Equal(new Rect(302, 202, 196, 196), aim.scopeCam.pixelRect);
        // The 308-pixel overlay has the same centre: 246 + 154 = 400 and 146 + 154 = 300.
        Assert.Equal(new[] { (new Rect(246, 146, 308, 308), "texScope") }, GUI.drawn);
        Input.Release(1);
        Player.Frame(frame);
        Assert.False(aim.scopeCam.enabled);
        Assert.Empty(GUI.drawn);
    }
}
