/*
 * Serializable pair of a joint Transform and its float effect amount.
 */
using UnityEngine;

[System.Serializable]
public class NonAffectedJoints
{
    public Transform joint;
    public  float effect = 0;
}
