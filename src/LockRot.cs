/*
 * Keeps this object at the world offset from target2 that it had in Awake, re-applying it each
 * LateUpdate and holding a world-aligned rotation, so it follows the target's movement but not its
 * turning.
 */
using System;
using UnityEngine;

[Serializable]
public class LockRot : MonoBehaviour
{
    public Transform target2;

    /// <summary>
    /// Offset is target minus self; with target x=5, self x=2, posX=3, and target x=8 gives x=5.
    /// </summary>
    public float posX;

    public float posY;

    public float posZ;

    public void Awake()
    {
        this.posX = this.target2.position.x - base.transform.position.x;
        this.posY = this.target2.position.y - base.transform.position.y;
        this.posZ = this.target2.position.z - base.transform.position.z;
    }

    public void LateUpdate()
    {
        Vector3 position = base.transform.position;
        position.x = this.target2.position.x - this.posX;
        base.transform.position = position;
        position = base.transform.position;
        position.y = this.target2.position.y - this.posY;
        base.transform.position = position;
        position = base.transform.position;
        position.z = this.target2.position.z - this.posZ;
        base.transform.position = position;
        // Equals the identity rotation.
        base.transform.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);
    }
}
