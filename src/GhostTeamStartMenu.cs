/// <summary>
/// Draws a column of four skinned buttons centred on screen and a clickable logo in the lower
/// right, using Unity's immediate-mode GUI on each GUI pass. The start button loads the first
/// level; the other buttons and the logo open external pages.
/// </summary>
[System.Serializable]
public class GhostTeamStartMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture logo;
    public UnityEngine.GUISkin gui_skin;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = gui_skin;
        // All four buttons share x = centre - 85 and step down by their 36-pixel height from -72
        // to +36, forming a 144-pixel column centred vertically; on an 800x600 screen it runs from
        // y 228 to 372.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) - 72, 170, 36), "PLAY MORE GAMES")) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) - 36, 170, 36), "START GAME")) UnityEngine.Application.LoadLevel("level-1");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) + 0, 170, 36), "LIKE ON FACEBOOK")) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/like/");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) + 36, 170, 36), "ADD TO YOUR SITE")) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/download/");
        UnityEngine.GUI.skin = null;
        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        // The logo uses fixed pixel coordinates, so unlike the buttons it does not move with
        // screen size.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(475, 403, 248, 63), logo)) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/");
    }
    public virtual void Main()
    {

    }

}
