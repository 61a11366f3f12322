/*
 * Keeps this object's MouseLook in step with the one on mainCam every frame: canControl, enabled
 * and both sensitivities are copied across whenever they differ. The flag checks come in opposite
 * pairs, so turning either flag on or off on the camera is mirrored here, on the same frame or the
 * next depending on which Update runs first.
 */
using UnityEngine;

[System.Serializable]
public class CheckMouseLook : MonoBehaviour
{
    public GameObject mainCam;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // canControl is read and written by name at runtime, so a missing member shows up only
        // when this runs.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(mainCam.GetComponent("MouseLook"), "canControl"), false) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.GetComponent("MouseLook"), "canControl"), true))
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("MouseLook"), "canControl", false);
        // The camera side is read through the typed component here and by name in the opposite
        // check below; both reach the same enabled flag.
        if (((MouseLook)(mainCam.GetComponent(typeof(MouseLook)))).enabled == false && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.GetComponent("MouseLook"), "enabled"), true))
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("MouseLook"), "enabled", false);
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(mainCam.GetComponent("MouseLook"), "canControl"), true) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.GetComponent("MouseLook"), "canControl"), false))
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("MouseLook"), "canControl", true);
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(mainCam.GetComponent("MouseLook"), "enabled"), true) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.GetComponent("MouseLook"), "enabled"), false))
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("MouseLook"), "enabled", true);
        // Sensitivities flow one way only, so a value set directly on this MouseLook is
        // overwritten on the next Update.
        if (((MouseLook)(this.GetComponent(typeof(MouseLook)))).sensitivityX != ((MouseLook)(mainCam.GetComponent(typeof(MouseLook)))).sensitivityX)
            ((MouseLook)(this.GetComponent(typeof(MouseLook)))).sensitivityX = ((MouseLook)(mainCam.GetComponent(typeof(MouseLook)))).sensitivityX;
        if (((MouseLook)(this.GetComponent(typeof(MouseLook)))).sensitivityY != ((MouseLook)(mainCam.GetComponent(typeof(MouseLook)))).sensitivityY)
            ((MouseLook)(this.GetComponent(typeof(MouseLook)))).sensitivityY = ((MouseLook)(mainCam.GetComponent(typeof(MouseLook)))).sensitivityY;
    }
    public virtual void Main()
    {
    }
}
