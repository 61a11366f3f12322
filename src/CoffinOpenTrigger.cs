/*
 * Each frame, a Space key press starts the lid-opening clip on the lid and a bump clip on the
 * whole coffin.
 */
using UnityEngine;

public class CoffinOpenTrigger : MonoBehaviour {

public GameObject wholeCoffin;
public GameObject coffinLid;

public void Start () {

}

public void Update () {
if (Input.GetKeyDown(KeyCode.Space))
	{
		coffinLid.GetComponent<Animation>().Play("coffin_lid_open");
		wholeCoffin.GetComponent<Animation>().Play("coffin_bump");
	} 

}
}
