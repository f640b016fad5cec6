/// <summary>
/// Draws two skinned buttons just below the screen centre and a clickable logo on each GUI pass;
/// one button and the logo open an external page, and the other loads the main scene. Main releases
/// the cursor lock and makes the pointer visible so the buttons can be clicked.
/// </summary>
[System.Serializable]
public class GhostTeamMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture logo;
    public UnityEngine.GUISkin gui_skin;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = gui_skin;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) - 0, 170, 36), "PLAY MORE GAMES")) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) + 36, 170, 36), "MAIN MENU")) UnityEngine.Application.LoadLevel("main");
        UnityEngine.GUI.skin = null;
        // The skin is removed and the background made clear so the logo draws as a bare texture;
        // the next OnGUI call sets the skin again before the skinned buttons.
        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(475, 403, 248, 63), logo)) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/");
    }
    public virtual void Main()
    {
        UnityEngine.Screen.lockCursor = false;
        UnityEngine.Cursor.visible = true;
    }

}
