using UnityEngine;

public class EnterEventSender : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {
		// Any collider tagged Enemy that enters this trigger raises the event.
		if (other.GetComponent<Collider>().gameObject.tag == "Enemy") {
			GameManager.instance.enterPositionEvent();
		}
	}
}
