/*
 * Swings the attached Cloth's external acceleration along z between extAcc1 and extAcc2 every two
 * seconds, so the cloth sways back and forth; Start launches the endless coroutine that does this.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HairPhysics : MonoBehaviour {

	public float speed=2;
public float repeatRate =2;
public float extAcc1 = -2;
public float extAcc2 = -1;
public void Start () {
StartCoroutine(AddForce());
}

public void FixedUpdate () {

}

public void StartForce () {


}
public IEnumerator AddForce () {
	while(true){

Vector3 acceleration = GetComponent<Cloth>().externalAcceleration;
acceleration.z=extAcc1;
GetComponent<Cloth>().externalAcceleration=acceleration;
yield return new WaitForSeconds(2);
// The acceleration is read again before each write so only z is replaced and any x and y values
// set in the meantime are kept.
acceleration = GetComponent<Cloth>().externalAcceleration;
acceleration.z=extAcc2;
GetComponent<Cloth>().externalAcceleration=acceleration;
yield return new WaitForSeconds(2);
	}
}
}
