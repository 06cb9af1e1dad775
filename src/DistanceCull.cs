using UnityEngine;

public class DistanceCull : MonoBehaviour {

	public Transform Player;
	public double CullDistance = 200.0;
 
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(SystemInfo.systemMemorySize < 513){
			CullDistance = CullDistance / 1.5;
			return ;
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
