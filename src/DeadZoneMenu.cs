/// <summary>
/// Draws two skinned buttons centred on screen and a clickable logo in the lower right, using
/// Unity's immediate-mode GUI on each GUI pass; start loads the first level, and the other button
/// and the logo open an external page.
/// </summary>
[System.Serializable]
public class DeadZoneMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture logo;
    public UnityEngine.GUISkin gui_skin;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = gui_skin;
        // Buttons are 170 by 36 and shifted 85 left of centre so they sit centred; the second one
        // starts at offset 0, directly below this one at -36.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) - 36, 170, 36), "START GAME")) UnityEngine.Application.LoadLevel("level-1");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 85, (UnityEngine.Screen.height / 2) + 0, 170, 36), "MORE GAMES")) UnityEngine.Application.OpenURL("http://arcade.example/dead-zone-sniper/");
        // Clearing the skin and the background colour lets the logo draw as a bare texture without
        // the skin's button frame.
        UnityEngine.GUI.skin = null;
        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(475, 403, 248, 63), logo)) UnityEngine.Application.OpenURL("http://arcade.example/dead-zone-sniper/");
    }
    public virtual void Main()
    {
    }

}
