/*
 * Clicking this object's collider logs its name, then messages a method on target.
 */
using UnityEngine;

public class ButtonEvent : MonoBehaviour {

	public GameObject target;
	public string methodName;

	public void OnMouseDown(){
		Debug.Log (gameObject.name);
		target.SendMessage (methodName);
	}
}
