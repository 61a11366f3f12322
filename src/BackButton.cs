using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour
{
    /// <summary>
    /// Clicking leaves the game-mode panel for the root menu and hides what the panel showed.
    /// </summary>
    public virtual void OnMouseDown()
    {
        MenuButtons menu = (MenuButtons)Camera.main.GetComponent(typeof(MenuButtons));
        menu.selectMode = false;
        menu.showingData = false;
        menu.menu = true;
        menu.clearButton.SetActive(false);
        menu.checkpointText.enabled = false;
        menu.scoreText.enabled = false;
        menu.timedModeInfo.enabled = false;
        menu.storyModeInfo.enabled = false;
        gameObject.SetActive(false);
    }
}
