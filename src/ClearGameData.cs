[System.Serializable]
public class ClearGameData : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip clickSound;
    public UnityEngine.GUIText checkpointText;
    public UnityEngine.GUIText scoreText;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// Clicking only opens the are-you-sure prompt; no saved data is cleared here.
    /// </summary>
    public virtual void OnMouseDown()
    {
        ((UnityEngine.GUIText)(checkpointText)).enabled = false;
        ((UnityEngine.GUIText)(scoreText)).enabled = false;
        ((MenuButtons)(UnityEngine.Camera.main.GetComponent(typeof(MenuButtons)))).selectMode = false;
        ((MenuButtons)(UnityEngine.Camera.main.GetComponent(typeof(MenuButtons)))).areYouSure = true;
        ((MenuButtons)(UnityEngine.Camera.main.GetComponent(typeof(MenuButtons)))).showingData = false;
    }
    public virtual void Main()
    {
    }
}
