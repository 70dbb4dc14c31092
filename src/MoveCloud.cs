/*
 * Moves the object by moveDir each frame, scaled by frame time, and wraps its local z between
 * startpoint and endpoint so it loops.
 */
using System;
using UnityEngine;
[Serializable]
public class MoveCloud : MonoBehaviour{
    public Vector3 moveDir;
    public Vector3 moveSpeed;
    public float startpoint;
    public float endpoint;
    public float random;
    public MoveCloud() {
    }
    public virtual void Start() {
        // Adds up to random to the z speed once.
        moveDir.z = moveDir.z+UnityEngine.Random.Range(0, random);
    }
    public virtual void Update() {
        transform.Translate(moveDir * UnityEngine.Time.deltaTime);
        // Below startpoint jumps to endpoint; past endpoint jumps to startpoint.
        if (!(transform.localPosition.z >= startpoint)) {
            Vector3 pos = transform.localPosition;
            pos.z = endpoint;
            transform.localPosition = pos;
        }
        if (!(transform.localPosition.z <= endpoint)) {
            Vector3 pos = transform.localPosition;
            pos.z = startpoint;
            transform.localPosition = pos;
        }
    }
    public virtual void Main() {
    }
}
