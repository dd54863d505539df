using UnityEngine;

public class BGManager : MonoBehaviour {

	public GameObject A_Zone, B_Zone;

	public float speed{ get; set; }

	void Update () {
		Move ();
	}

	void Move(){
		//init move
		A_Zone.transform.Translate (Vector3.down * speed * Time.deltaTime);
		B_Zone.transform.Translate (Vector3.down * speed * Time.deltaTime);

		//initiate position if the zone deep down into the ground
		if (B_Zone.transform.position.y <= 0) {
			//swap the zones
			GameObject temp = A_Zone;
			A_Zone = B_Zone;
			B_Zone = temp;

			//move zone above
			B_Zone.transform.position = new Vector3 (0, (A_Zone.transform.position.y + 16), 0);
		}
	}

}
