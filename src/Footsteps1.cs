/*
 * Times footstep sounds from the CharacterController's speed and movement input. Start loops for
 * the object's lifetime. Whenever the controller moves and neither inTomb nor endScene is set, it
 * plays a random walkSounds clip and then waits an interval that shrinks as speed rises. Update
 * reads the Run, Forward, Backward, Left and Right axes each frame to set running, walking and
 * minInterval, which the loop uses on its next step. It also moves timer up or down and clears it
 * when not running. InTomb and NotInTomb switch the loop's silence on and off.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Footsteps1 : MonoBehaviour
{
	public AudioClip[] walkSounds;

	public float minInterval;

	public float minInterval2;

	public float maxVelocity;

	public float maxVelocity2;

	public float bias;

	public bool inTomb;

	public bool playingSound;

	public bool running;

	public bool walking;

	public float currentAngle;

	public Quaternion standingAngle;

	public float maxTime;

	public int minTime;

	public float timer;

	public bool canIncrease;

	public bool canDecrease;

	public float startAngle;

	public bool playingSound2;

	public float angleChangeSpeed;

	public Quaternion endRotation;

	public float t;

	public bool rotating;

	public bool running2;

	public bool endScene;

	public Footsteps1()
	{
		minInterval = 0.8f;
		minInterval2 = 0.326f;
		maxVelocity = 7.8f;
		maxVelocity2 = 18.8f;
		bias = 20f;
		standingAngle = Quaternion.Euler(0f, -4.63f, 0f);
		maxTime = 2f;
		canIncrease = true;
		angleChangeSpeed = 2f;
		endRotation = Quaternion.Euler(0f, 0f, 0f);
		running2 = true;
	}

	public virtual IEnumerator Start()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		currentAngle = startAngle;
		// Replaces the constructor's 0.8 before the first step. Update then switches minInterval
		// between 0.3 and 0.46.
		minInterval = 0.6f;
		while (true)
		{
			float speed = controller.velocity.magnitude;
			if (speed > 0f && !inTomb && !endScene)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = walkSounds[UnityEngine.Random.Range(0, walkSounds.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).Play();
				running2 = true;
				playingSound = true;
				// playingSound is held true only across this tiny wait, roughly one frame, so
				// Update can see that a step just played.
				yield return new WaitForSeconds(0.001f);
				playingSound = false;
				// The wait is minInterval scaled by (7.8 + 20) / (speed + 20). When running with
				// minInterval 0.3, a speed of 7.8 gives 0.3 s and a speed of 18.8 gives 0.3 * 27.8
				// / 38.8 ≈ 0.215 s.
				float velocityCalculation = minInterval * (maxVelocity + bias) / (speed + bias);
				yield return new WaitForSeconds(velocityCalculation);
			}
			else
			{
				// When the controller is still, the loop checks again next frame.
				yield return null;
			}
		}
	}

	public virtual void Update()
	{
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		float magnitude = characterController.velocity.magnitude;
		float num = minInterval * (maxVelocity + bias) / (magnitude + bias);
		if (running && !playingSound2)
		{
			canDecrease = false;
			canIncrease = true;
		}
		if (running && playingSound)
		{
			canDecrease = false;
			canIncrease = true;
		}
		if (running && !playingSound2)
		{
			canIncrease = false;
			canDecrease = true;
		}
		if (canIncrease)
		{
			// timer moves by 1 per second in whichever direction is enabled.
			timer += 1f * Time.deltaTime;
		}
		if (canDecrease)
		{
			timer -= 1f * Time.deltaTime;
		}
		// Stopping a run resets timer, both direction flags and playingSound2.
		if (!running)
		{
			canIncrease = false;
			canDecrease = false;
			timer = 0f;
			playingSound2 = false;
			endRotation.x = 0f;
		}
		// A run needs both the Run axis (either sign) and Forward, and is refused in the tomb. It
		// shortens steps to 0.3 s.
		if (Mathf.Abs(Input.GetAxis("Run")) != 0f && Input.GetAxis("Forward") != 0f && !inTomb)
		{
			minInterval = 0.3f;
			running = true;
		}
		else
		{
			running = false;
		}
		if ((Input.GetAxis("Forward") != 0f && !running) || (Input.GetAxis("Backward") != 0f && !running) || (Input.GetAxis("Right") != 0f && !running) || (Input.GetAxis("Left") != 0f && !running))
		{
			walking = true;
		}
		else
		{
			walking = false;
		}
		// Releasing Run, strafing, or backing up while not running and not in the tomb restores
		// the slower 0.46 s base interval.
		if (Input.GetButtonUp("Run") || Input.GetAxis("Right") != 0f || Input.GetAxis("Left") != 0f || (Input.GetAxis("Backward") != 0f && !running && !inTomb))
		{
			minInterval = 0.46f;
		}
	}

	/// <summary>
	/// Silences the Start loop and blocks running until NotInTomb is called.
	/// </summary>
	public virtual void InTomb()
	{
		inTomb = true;
	}

	public virtual void NotInTomb()
	{
		inTomb = false;
	}

	public virtual void Main()
	{
	}
}
