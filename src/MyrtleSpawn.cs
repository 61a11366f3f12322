using UnityEngine;
using System.Collections;

/// <summary>
/// Each scan picks the tagged marker nearest the player, and Update then puts her there once per
/// scan.
/// </summary>
public class MyrtleSpawn : MonoBehaviour
{
	
	public string searchTag = "Respawn";
	
	public Transform player;
	
	public Transform distantPoint; //refers to the object that he simply travels to after a set amout of time to get him out of the way
	                      
	public bool canKill; //this needs to be true in order for him to be able to deliver a death blow
	
	public bool appeared;
	
	public float scanFrequency = 1f;
	
	private Transform target;
	
	void Start (){
	    // A start delay of 0 runs the first scan at once, then every scanFrequency seconds.
	    // Changing scanFrequency after Start has no effect on the repeat rate.
	    InvokeRepeating("ScanForTarget", 0, scanFrequency);
	}

	
	void Update (){
	
	    // appeared stops her being moved every frame. Only a scan or GoToDistant clears it. While
	    // finalChase is set on the main camera's SeeMyrtle, she is not placed at all.
	    if (target && !appeared && !Camera.main.GetComponent<SeeMyrtle>().finalChase){
		    transform.position = target.position;
		
		    transform.LookAt(target);
		    appeared = true;
		}
	}
	
	void ScanForTarget (){
	    if (gameObject.active == true){
	        target = GetNearestTaggedObject();
	        if (target) {
	            StartCoroutine(GoToDistant());
	            StartCoroutine(KillDelay());
	            appeared = false;
	        }
	    }
	}
	
	
	Transform GetNearestTaggedObject (){
	    // Squared distances keep the same order as real ones without a square root. If nothing
	    // carries searchTag, this returns null. On equal distances, the first object found wins.
	    float nearestDistanceSqr = Mathf.Infinity;
	    
	    GameObject[] taggedGameObjects = GameObject.FindGameObjectsWithTag(searchTag);
	    Transform nearestObj = null;
	    foreach (GameObject obj in taggedGameObjects)
	    {
	        Vector3 objectPos = obj.transform.position;
	        float distanceSqr = (objectPos - player.transform.position).sqrMagnitude;
	        
	        if (distanceSqr < nearestDistanceSqr)
	        {
	            nearestObj = obj.transform;
	            nearestDistanceSqr = distanceSqr;
	        }
	    }
	    return nearestObj;
	}
	
	
	IEnumerator GoToDistant (){
	//this is just so that after a short amount of time he just simply goes back to the set distanced area
	    yield return new WaitForSeconds(6);
	    appeared = false;
	        target = distantPoint;
	}
	
	IEnumerator KillDelay (){
	//this allows him some time to teleport in front of the player before he can actually hurt them
	//a fairer trick if you will
	    canKill = false;
	    // For 2 seconds after every scan canKill stays false, so she cannot strike right after
	    // appearing.
	    yield return new WaitForSeconds(2);
	    canKill = true;
	}
}
