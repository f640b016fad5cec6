/// <summary>
/// Shows a clickable full-size logo, which opens an external page, while timer counts down by frame
/// time, then loads the main scene.
/// </summary>
[System.Serializable]
public class splash : UnityEngine.MonoBehaviour
{
    public float timer = 4f;
    public UnityEngine.Texture logo;
    public virtual void OnGUI()
    {

        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 728, 480), logo)) UnityEngine.Application.OpenURL("http://arcade.example/ghost-team-shooter/");
    }
    public virtual void Update()
    {
        timer -= UnityEngine.Time.deltaTime;

        if (timer <= 0)
        {
            // Clamping keeps the condition true, so the load is requested again each frame until
            // the scene changes.
            timer = 0;
            UnityEngine.Application.LoadLevel("main");
        }
    }
    public virtual void Main()
    {
        // deltaTime is scaled by timeScale, so setting it to 1 keeps the countdown advancing.
        UnityEngine.Time.timeScale = 1;
    }

}
