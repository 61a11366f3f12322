/*
 * Plays a one-time scripted stop when the player enters this trigger. Pausing is blocked, a
 * looping sound fades in, the flashlight flickers, and look, camera bob, movement and the player's
 * audio are switched off. After about 3.4 seconds the cursor is freed and a message box appears.
 * The controller button or Continue runs Delay2, which switches those back on and removes this
 * component, going through Delay first on a first encounter.
 */
using UnityEngine;
using System.Collections;

public class MyrtleTrigger : MonoBehaviour
{

	public bool collided;
	
	public GameObject player;
	
    public string theMessage;
    public GUIStyle messageStyle;
    
    public GameObject cellarDoor;
    
    public GameObject flashlight;
    
    public AudioSource eerieLoop;
    
    public bool fadeIn;
    
    public GUISkin mainSkin;
    
    public bool firstEncounter; //we dont want the door to automatically close after times where myrtle appears outside
                       //of the cellar, so this needs to be false unless this is the first time the player sees her
	
    
    void Start (){

	}

	
	void Update (){
	    if (collided == true){
	        // This is only read while the box is shown, so it acts as a controller shortcut for
	        // Continue.
	        if (Input.GetButtonDown("360_AButton")){
	        StartCoroutine(Delay2());
	        }
	    }
	    
	    // Volume climbs about 1 per second and stops once it reaches 0.7; the check comes before
	    // the add, so 0.69 plus a 0.02 second frame ends at 0.71.
	    if (fadeIn == true)
	        if (eerieLoop.volume < 0.7f)
	            eerieLoop.volume += 1 * Time.deltaTime;
	}
	
	public IEnumerator OnTriggerEnter (Collider other){
	    if (other.CompareTag("Player")){
	        player.GetComponent<PauseMenu>().canPause = false;
	        
	        yield return new WaitForSeconds(0.4f);
	        
	        fadeIn = true;
	        
	        flashlight.GetComponent<ActivateFlicker>().flicker = true;
	    
	        Camera.main.GetComponent<MouseLook>().enabled = false;
	            player.GetComponent<MouseLook>().enabled = false;
	                Camera.main.GetComponent<CameraBob1>().enabled = false;
	      
	       player.GetComponent<LindaControls1>().canControl = false;
	   
	        player.GetComponent<AudioSource>().mute = true;
	        
	        yield return new WaitForSeconds(3);
	   
	    Cursor.visible = (true);
	    Screen.lockCursor = (false);
	    
	        // This is set only after both waits, so the message and its shortcut start about 3.4
	        // seconds after entry.
	        collided = true;
	        
	        // Door closing stays off from here until Delay turns it back on after the message is
	        // dismissed.
	        if (firstEncounter == true)
	            theDoor.GetComponent<OpenableDoor>().canClose = false;
	    }
	}
	
	void OnGUI (){
	
	GUI.skin = mainSkin;
	
	GUIStyle boxStyle = "box";
	        if (collided == true){
	            // The box is 600 by 200, centred across the screen, with its top 240 pixels above
	            // the bottom edge.
	            GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 200), boxStyle);
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Label(theMessage, messageStyle);

                if (GUILayout.Button("Continue")){
                   StartCoroutine(Delay2());
                }
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }
	}

    public GameObject theDoor;
	
    public IEnumerator Delay (){
    yield return new WaitForSeconds(0.1f);
    
    	        theDoor.GetComponent<OpenableDoor>().canClose = true;
    
    player.GetComponent<PauseMenu>().canPause = true;
    
            Destroy(this);
    }
    
	

	
	public IEnumerator Delay2 (){
	    yield return new WaitForSeconds(0.04f);
	    
	    Camera.main.GetComponent<MouseLook>().enabled = true;
	        player.GetComponent<MouseLook>().enabled = true;
	            Camera.main.GetComponent<CameraBob1>().enabled = true;
	       
	       player.GetComponent<LindaControls1>().canControl = true;
	       
	       
	        player.GetComponent<AudioSource>().mute = false;
	        
	        collided = false;
	        
	            Cursor.visible = (false);
	    Screen.lockCursor = (true);
	    
	    // When firstEncounter is false the door is left alone and pausing returns at once.
	    if (firstEncounter == true)
	        StartCoroutine(Delay());
	        
	        else if (firstEncounter == false){
	            player.GetComponent<PauseMenu>().canPause = true;
            Destroy(this);
            }
	
	}


}
