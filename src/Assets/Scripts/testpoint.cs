using UnityEngine;

public class testpoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}
	
	void Update(){
	
	}
	void OnCollisionEnter2D(Collision2D coll){
	print(1453);
	}
	
	void OnTriggerEnter2D(Collider2D other){
	print(1453);
	
	}
}
