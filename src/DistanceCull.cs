using UnityEngine;

public class DistanceCull : MonoBehaviour {

	public Transform Player;
	public double CullDistance = 200.0;

	bool LowMemory;
 
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// On a device with 512 MB or less the cull distance is cut once, to two thirds.
		if(SystemInfo.systemMemorySize < 513 && !LowMemory){
			CullDistance = CullDistance / 1.5;
			LowMemory = true;
		}
		// Every frame, each direct child within CullDistance of Player is shown and any farther
		// one is hidden.
		foreach (Transform child in transform) {
		    float dist = Vector3.Distance(Player.position, child.position);
		    if (dist > CullDistance) {
		        child.gameObject.SetActive(false);
		    }
		    else {
		        child.gameObject.SetActive(true);
		    }
		}
	}
}
