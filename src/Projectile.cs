using UnityEngine;

public class Projectile : MonoBehaviour {

	private Vector3 axis;
	private Vector3 pos;
	public float MoveSpeed = 5f;
	public float frequency = 20.0f; 	//  Speed
	public float magnitude = 0.5f;		//  Size
	//  Use this for initialization
	void Start () {
		pos = transform.position;
		// The axis is captured once, so the wobble keeps its starting direction.
		axis = transform.right;	

	}
	
	//  Update is called once per frame
	void Update () {
		pos += transform.up * Time.deltaTime * MoveSpeed;
		// Swings by magnitude on each side, e.g. ±0.5 units.
		transform.position = pos + axis * Mathf.Sin(Time.time * frequency) * magnitude;
	}
}
