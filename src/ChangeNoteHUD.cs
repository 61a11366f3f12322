/*
 * Points a note component, found on this object by the type name held in noteScriptName, at one of
 * two HUD textures; choosing the second also turns on that component's secretBulletinEnabled
 * field.
 */
using UnityEngine;

[System.Serializable]
public class ChangeNoteHUD : MonoBehaviour
{
    public GUITexture HUD1;
    public GUITexture HUD2;
    public string noteScriptName;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void ChangeHUD(int HUDInt)
    {
        // Any HUDInt other than 1 or 2 changes nothing.
        if (HUDInt == 1) Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent(noteScriptName), "noteHUD", HUD1);
        if (HUDInt == 2)
        {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent(noteScriptName), "noteHUD", HUD2);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent(noteScriptName), "secretBulletinEnabled", true);
        }
    }
    public virtual void Main()
    {
    }
}
