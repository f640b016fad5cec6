/// <summary>
/// Shows a sniper scope while the right mouse button is held. Update samples the button each frame;
/// on each GUI pass, OnGUI centres a second camera's viewport and the scope overlay on screen and
/// enables that camera, or disables it when the button is up.
/// </summary>
[System.Serializable]
public class scope : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture texScope;
    public UnityEngine.Camera scopeCam;
    public UnityEngine.Rect rCamera = new UnityEngine.Rect(0, 0, 196, 196);
    public UnityEngine.Rect rScope = new UnityEngine.Rect(0, 0, 308, 308);

    public bool enableAim;

    public virtual void OnGUI()
    {
        if (enableAim)
        {
            // On 800x600 the 196-pixel view starts at (302, 202) and the 308-pixel overlay at
            // (246, 146), so the overlay frames the view; because both are centred, the camera's
            // bottom-left pixel origin and GUI's top-left origin give the same position.
            rCamera.x = (UnityEngine.Screen.width - rCamera.width) / 2;
            rCamera.y = (UnityEngine.Screen.height - rCamera.height) / 2;
            rScope.x = (UnityEngine.Screen.width - rScope.width) / 2;
            rScope.y = (UnityEngine.Screen.height - rScope.height) / 2;
            scopeCam.pixelRect = rCamera;
            scopeCam.enabled = true;
            UnityEngine.GUI.DrawTexture(rScope, texScope, UnityEngine.ScaleMode.ScaleToFit, true, 0);
        }
        else scopeCam.enabled = false;
    }

    public virtual void Update()
    {
        enableAim = UnityEngine.Input.GetMouseButton(1);
    }

    public virtual void Main()
    {
    }

}
