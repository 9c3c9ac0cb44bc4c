using UnityEngine;

public class BGMove : MonoBehaviour {
    private Transform tranform_Cache;

	void Awake(){
		tranform_Cache = this.gameObject.transform;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tranform_Cache.Translate(Vector3.down*1.26f*Time.deltaTime);

		// When the background has scrolled down to y <= 0 it jumps back to 28.8, so the scroll
		// loops forever.
		if(tranform_Cache.localPosition.y <= 0){
			tranform_Cache.localPosition = new Vector3(0, 28.8f, 0);
		}

	}
}
