/// <summary>
/// Shows the main menu: a title image, a column of four skinned buttons left of centre, a logo, and
/// a banner image downloaded at startup that links to an external page. Start runs as a coroutine
/// that fetches the banner with WWW and stores its texture in ads, which OnGUI reads on every GUI
/// pass. Until the download completes, ads stays null.
/// </summary>
[System.Serializable]
public class MainMenuScreen : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture title;
    public UnityEngine.Texture logo;
    public UnityEngine.GUISkin gui_skin;
    UnityEngine.Texture ads;
    string url = "http://cdn.portal.example/wp-content/uploads/ads.png";
    public virtual System.Collections.IEnumerator Start()
    {
        UnityEngine.WWW www = new UnityEngine.WWW(url);
        // Yielding the WWW object suspends Start until the request finishes, so the texture read
        // next comes from the completed download.
        yield return www;
        ads = www.texture;
        // The request is released only after its texture has been taken into ads.
        www.Dispose();
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = gui_skin;
        // Buttons sit 230 left of centre and step down by 36 from -36 to +72; on 800x600 the
        // column is at x 170 and spans y 264 to 408.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 230, (UnityEngine.Screen.height / 2) - 36, 170, 36), "PLAY MORE GAMES")) UnityEngine.Application.OpenURL("http://arcade.example/zombie-strike-2/more-games/");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 230, (UnityEngine.Screen.height / 2) + 0, 170, 36), "START GAME")) UnityEngine.Application.LoadLevel("level-1");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 230, (UnityEngine.Screen.height / 2) + 36, 170, 36), "LIKE ON FACEBOOK")) UnityEngine.Application.OpenURL("http://arcade.example/zombie-strike-2/like/");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 230, (UnityEngine.Screen.height / 2) + 72, 170, 36), "DOWNLOAD GAME")) UnityEngine.Application.OpenURL("http://arcade.example/zombie-strike-2/download/");
        UnityEngine.GUI.skin = null;
        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 250, (UnityEngine.Screen.height / 2) - 370, 512, 256), title)) UnityEngine.Application.LoadLevel("");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 270, (UnityEngine.Screen.height / 2) + 180, 248, 63), logo)) UnityEngine.Application.OpenURL("http://arcade.example/zombie-strike-2/more-games/");
        // The 300 by 250 banner starts 20 right of centre and 90 above it, beside the button
        // column.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) + 20, (UnityEngine.Screen.height / 2) - 90, 300, 250), ads)) UnityEngine.Application.OpenURL("http://arcade.example/ads/");
    }
    public virtual void Main()
    {
    }

}
