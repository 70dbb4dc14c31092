/*
 * Spawns amount copies of a cloud prefab at random offsets around this object as its children,
 * storing them in a serialized array so New can first destroy the previous set through
 * DeleteClouds.
 */
using System;
using UnityEngine;
[Serializable]
public class Cloud : MonoBehaviour{
    public float hightRandom;
    public Transform cloud;
    [HideInInspector()]
    [SerializeField()]
    private GameObject[] clouds;
    public float dist;
    public int amount;
    public Cloud() {
        hightRandom = 100;
    }
    public virtual void New() {
        DeleteClouds();
        clouds = new GameObject[amount];
        for (int i = 0; i < clouds.Length; i++) {
            // Offsets span plus or minus dist on x and z and plus or minus hightRandom on y.
            Transform g = (Transform)UnityEngine.Object.Instantiate(cloud, transform.position+new Vector3(UnityEngine.Random.Range(-dist, dist), UnityEngine.Random.Range(-hightRandom, hightRandom), UnityEngine.Random.Range(-dist, dist)), transform.rotation);
            g.parent = transform;
            clouds[i] = g.gameObject;
        }
    }
    public virtual void DeleteClouds() {
        for (int i = 0; i < clouds.Length; i++) {
            UnityEngine.Object.DestroyImmediate(clouds[i].gameObject);
        }
        clouds = new GameObject[0];
    }
    public virtual void Main() {
    }
}
