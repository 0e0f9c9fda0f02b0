/*
 * Each frame, applies animatSpeed to every state of this object's Animation component.
 */
using UnityEngine;

public class AniamtionSpeed : MonoBehaviour {

	//Control figure
	public float animatSpeed;
	
	void Start () {
		
	}
	
	void Update () {

		foreach (AnimationState state in GetComponent<Animation>()) 
		{
			state.speed = animatSpeed;
		}
		
	}
}
