/*
 * Opens a fixed donation page in the browser, and switches this object's Text color between
 * onColor and offColor on hover.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DonationButton : MonoBehaviour
{
	public Color32 onColor;
	public Color32 offColor;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
    public virtual void OpenLink()
	{
		Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
	}
    public virtual void HoverOn()
	{
		(((Text)this.GetComponent(typeof(Text))) as Text).color = onColor;
	}
    public virtual void HoverOff()
	{
		(((Text)this.GetComponent(typeof(Text))) as Text).color = offColor;
	}
}
