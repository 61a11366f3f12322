/*
 * Clicking this object hides the checkpoint and score texts and puts the main camera's MenuButtons
 * into its confirmation state, with areYouSure on and selectMode and showingData off.
 */
using UnityEngine;

[System.Serializable]
public class ClearGameData : MonoBehaviour
{
    public AudioClip clickSound;
    public GUIText checkpointText;
    public GUIText scoreText;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseDown()
    {
        ((GUIText)(checkpointText)).enabled = false;
        ((GUIText)(scoreText)).enabled = false;
        ((MenuButtons)(Camera.main.GetComponent(typeof(MenuButtons)))).selectMode = false;
        ((MenuButtons)(Camera.main.GetComponent(typeof(MenuButtons)))).areYouSure = true;
        ((MenuButtons)(Camera.main.GetComponent(typeof(MenuButtons)))).showingData = false;
    }
    public virtual void Main()
    {
    }
}
