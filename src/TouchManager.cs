/*
 * Each frame, scans current touches and sets touchingPad once a stationary touch lies inside
 * touchPad; nothing here resets it to false.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchManager : MonoBehaviour
{
	public GUITexture touchPad;
	public bool touchingPad;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		Touch[] myTouches = Input.touches;
		
		for(int i = 0; i < myTouches.Length; i++)
		{
			// Touches that are beginning or moving are ignored.
			if(myTouches[i].phase == TouchPhase.Stationary)
			{
				
				if(touchPad.HitTest(myTouches[i].position))
				{
					
					touchingPad = true;
					
				}
				
			}
			
		}
	}
	
	
    virtual public void Main() {
    }
}
