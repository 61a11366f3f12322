/*
 * Raises an agent's AIPath speed and jillison_walk animation speed in steps as a timer climbs. The
 * timer only counts while the player's PauseMenuEXTENDED reports not paused. Each frame the timer
 * advances, then every tier whose threshold has been passed rewrites both speeds, with later tiers
 * overwriting earlier ones.
 */
using UnityEngine;

[System.Serializable]
public class FinalChaseEXTENDED
    : MonoBehaviour
{
    public float timer;

    public bool raging;

    public bool canCount;
    public GameObject player;


    // Use this for initialization
    public virtual void Start()
    {


    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Nothing here sets canCount, so the count waits until it is true. While raging is true,
        // both the count and all tier updates stop.
        if (timer < 122 && raging == false && canCount)
            if (!((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
                timer += 1 * Time.deltaTime;

        if (timer >= 30 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 3.4f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 3;
        }
        if (timer >= 40 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 3.6f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 3.2f;
        }
        if (timer >= 60 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 3.8f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 3.4f;
        }
        if (timer >= 70 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 4;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 3.6f;
        }
        // At timer 92 the 4.3 tier is the last match. At 96 it no longer matches, and the 70
        // tier's 4 and 3.6 stay in effect.
        if (timer >= 90 && timer < 94 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 4.3f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 3.8f;
        }
        if (timer >= 100 && timer < 118 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 4.6f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 4;
        }
        // Once timer passes 122 it stops growing, so this top tier holds.
        if (timer >= 120 && raging == false)
        {
            ((AIPath)GetComponent(typeof(AIPath))).speed = 4.8f;
            ((Animation)GetComponent(typeof(Animation)))["jillison_walk"].speed = 4.2f;
        }

    }
}
