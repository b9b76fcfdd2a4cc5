/*
 * Serializable link between a body part's transform and the melee attack object whose damage it
 * toggles.
 */
using UnityEngine;

[System.Serializable]
public class BodyMember
{
    public Transform transform;
    public string bodyPart;
    public vMeleeAttackObject attackObject;
    public bool isHuman;

    public void SetActiveDamage(bool active)
    {
        attackObject.SetActiveDamage(active);
    }
}
