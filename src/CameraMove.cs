/*
 * Moves and zooms an orthographic camera to match the course layout in CurrentIndex. Assigning
 * CurrentIndex starts Resize, which eases orthographicSize toward one of three sizes. GameStart
 * runs Move, a per-frame loop that eases the camera's x toward a left, right or centre pivot
 * picked by CurrentIndex and the phase in TurningPoint. Start must set the pivots before Move
 * runs. Shake is a separate coroutine that adds jitter to the same position Move writes.
 */
using UnityEngine;
using System.Collections;

public class CameraMove : MonoBehaviour {

	private int currentIndex;
	public int CurrentIndex
	{
		get{ return currentIndex; }
		// Each assignment, even of an unchanged value, starts a new Resize coroutine.
		set{
			currentIndex = value; 
			//run camera resizing
			StartCoroutine("Resize");
		}
	}
	/// <summary>
	/// Phase within the current course: 0 is the first turn, 1 the next move, and 2 the return to
	/// centre on the two-turn courses 3 and 4.
	/// </summary>
	public int TurningPoint{ get; set; }

	public Camera CurrentCamera;
	/// <summary>
	/// Index 0 uses the origin size, 1 and 2 the large size, and 3 and 4 the extra-large size.
	/// </summary>
	public float OriginCameraSize, LargeCameraSize, xLargeCameraSize;

	public float speed{ get; set; }

	private Vector3 Origin;
	private Vector3 Left;
	private Vector3 Right;

	/// <summary>
	/// Offsets of 0.2 in x are added to a pivot so easing aims past it rather than exactly at it;
	/// the snap checks in Move then set the exact pivot.
	/// </summary>
	private Vector3 LeftMargin;
	private Vector3 RightMargin;

	private bool isShaking;
	private float amountOfShake;

	void Start () {
		//Start Camera pivots
		Origin = new Vector3 (0, 0, -10);
		Left = new Vector3 (-4, 0, -10);
		Right = new Vector3 (4f, 0, -10);

		LeftMargin = new Vector3 ((-0.2f), 0, -10);
		RightMargin = new Vector3 (0.2f, 0, -10);
	}

	//init camera's position and speed
	public void Init(){
		// The size is set directly, so the Resize started by the next assignment finds nothing to
		// change.
		CurrentCamera.orthographicSize = OriginCameraSize;
		//position size = origin size
		transform.position = Origin;
		CurrentIndex = 0;
		TurningPoint = 0;
	}

	public void GameStart(){
		//move the camera
		StartCoroutine ("Move");
	}

	public void GameFinish(){
		//break moving camera
		StopCoroutine ("Move");
	}

	public void StartShaking(){
		isShaking = true;
		amountOfShake = 0.2f;
		StartCoroutine ("Shake");
	}

	public void StopShaking(){
		isShaking = false;
		StopCoroutine ("Shake");
	}

	IEnumerator Shake(){

		while(isShaking){
			// Amplitude starts at 0.2 and drops by 0.02 a frame, so jitter is applied for about 15
			// frames; after that the position is left alone until StopShaking.
			if(amountOfShake > -0.1f){
				transform.position += Random.insideUnitSphere * amountOfShake;
			}
			amountOfShake -= 0.02f;

			yield return null;
		}

		StopCoroutine("Shake");
	}

	IEnumerator Resize(){

		//gets camera's size
		float CameraSize = CurrentCamera.orthographicSize;
		float ChangeSize = OriginCameraSize;

		switch(currentIndex){
		case 0:
			ChangeSize = OriginCameraSize;
			break;
		case 1:
			ChangeSize = LargeCameraSize;
			break;
		case 2:
			ChangeSize = LargeCameraSize;
			break;
		case 3:
			ChangeSize = xLargeCameraSize;
			break;
		case 4:
			ChangeSize = xLargeCameraSize;
			break;
		}

		float delta = 0.0f;

		while (CameraSize != ChangeSize) {

			//judge and execute resizing
			delta = CameraSize - ChangeSize;
			// Within 0.1 of the target, the size snaps and the loop ends, since Lerp only closes a
			// fraction of the gap each frame.
			if (delta > 0.1f || delta < -0.1f) {

				// Example: speed 5 at 60 fps gives t = 10 * 0.0167 ≈ 0.17, so each frame closes
				// about 17% of the remaining gap.
				CurrentCamera.orthographicSize = Mathf.Lerp (CameraSize, ChangeSize, (speed * 2) * Time.deltaTime);
				CameraSize = CurrentCamera.orthographicSize;
			} else {

				//resize immediately
				CameraSize = ChangeSize;
				CurrentCamera.orthographicSize = CameraSize;
				break;
			}
			yield return null;
		}
		//break action
		StopCoroutine ("Resize");
	}

	IEnumerator Move(){

		while (true) {

			//gets camera's position
			float x = transform.position.x;
			// Turns ease at speed / 3; in courses 3 and 4, the last stretch before an edge pivot
			// uses speed / 6.
			float fraction = 3.0f;

			switch (CurrentIndex) {
			//at straight course
			case 0:

				//move to Origin position
				if ( x < 0.01f && x > -0.01f ) {
					// Snaps to Origin when x is within 0.01; otherwise eases toward it at the full
					// speed rate.
					transform.position = Origin;
				} else {
					transform.position = Vector3.Lerp (transform.position, Origin, speed * Time.deltaTime);
				}
				break;

			//at right course
			case 1:

				// Phase 0 eases toward x 4.2 and snaps to 4 when x is within 0.05 of it; phase 1
				// eases toward x -0.2 and snaps to the origin near 0.
				switch (TurningPoint) {
				//turning to right
				case 0:

					//move right course
					if (x < 3.85f) {
						transform.position = Vector3.Lerp (transform.position, (Right + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if( x >= 3.95f && x <= 4.05f ) {
						transform.position = Right;
					}
					break;
				//returning to straight
				case 1:

					//return to straight
					if (x > (Origin.x + 0.15f)) {
						transform.position = Vector3.Lerp (transform.position, (Origin + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if( x <= 0.05f && x >= -0.05f ) {
						transform.position = Origin;
					}
					break;
				}
				break;

			//at left course
			case 2:

				switch (TurningPoint) {
				//turning to left
				case 0:

					//move left course
					if (x > -3.85f) {
						transform.position = Vector3.Lerp (transform.position, (Left + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if( x <= -3.95f && x >= -4.05f) {
						transform.position = Left;
					}
					break;
				//returning to straight
				case 1:

					//return to straight
					if (x < (Origin.x - 0.15f)) {
						transform.position = Vector3.Lerp (transform.position, (Origin + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if( x >= -0.05f && x <= 0.05f) {
						transform.position = Origin;
					}
					break;
				}
				break;

			//continuous(left -> right)
			case 3:

				switch (TurningPoint) {
				//turning to left
				case 0:

					//move left course
					if (x < -3.5f && x > -3.95f) {
						transform.position = Vector3.Lerp (transform.position, (Left + LeftMargin), (speed / (fraction * 2.0f)) * Time.deltaTime);
					} else if (x >= -3.5f) {
						transform.position = Vector3.Lerp (transform.position, (Left + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if( x <= -3.95f && x >= -4.05f ) {
						transform.position = Left;
					}
					break;
				//moving to right
				case 1:

					//pass straight and move right course
					if (x < -1f) {
						// Coming from the left pivot, the target is x 0.2 until x passes -1, then
						// it switches to x 4.2.
						transform.position = Vector3.Lerp (transform.position, (Origin + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if ((x >= -1f) && (x <= 3.5f)) {
						transform.position = Vector3.Lerp (transform.position, (Right + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if (x > 3.5f && x < 3.95f) {
						transform.position = Vector3.Lerp (transform.position, (Right + RightMargin), (speed / (fraction * 2.0f)) * Time.deltaTime);
					} else if( x >= 3.95f && x <= 4.05f ) {
						transform.position = Right;
					}
					break;
				//moving to origin
				case 2:

					//return to straight
					if( x > (Origin.x + 0.15f) ) {
						transform.position = Vector3.Lerp (transform.position, (Origin + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if ( x >= -0.05f && x <= 0.05f ){
						transform.position = Origin;
					}
					break;
				}
				break;
			
			//continuous(right -> left)
			case 4:

				switch (TurningPoint) {
				//turning to right
				case 0:

					//move right course
					if (x > 3.5f && x < 3.95f) {
						transform.position = Vector3.Lerp (transform.position, (Right + RightMargin), (speed / (fraction * 2.0f)) * Time.deltaTime);
					} else if (x <= 3.5f) {
						transform.position = Vector3.Lerp (transform.position, (Right + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if( x >= 3.95f && x <= 4.05f ) {
						transform.position = Right;
					}
					break;
				//moving to left
				case 1:

					//change to left half
					if (x > 1f) {
						// This mirrors course 3: the target is x -0.2 until x drops to 1, then x
						// -4.2, slowing to speed / 6 past -3.5.
						transform.position = Vector3.Lerp (transform.position, (Origin + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if ((x <= 1f) && (x >= -3.5f)) {
						transform.position = Vector3.Lerp (transform.position, (Left + LeftMargin), (speed / fraction) * Time.deltaTime);
					} else if (x < -3.5f && x > -3.95f) {
						transform.position = Vector3.Lerp (transform.position, (Left + LeftMargin), (speed / (fraction * 2.0f)) * Time.deltaTime);
					} else if( x <= -3.95f && x >= -4.05f ) {
						transform.position = Left;
					}
					break;
				//moving to origin
				case 2:

					//return to straight
					if (x < (Origin.x - 0.15f)) {
						transform.position = Vector3.Lerp (transform.position, (Origin + RightMargin), (speed / fraction) * Time.deltaTime);
					} else if( x >= -0.05f && x <= 0.05f ) {
						transform.position = Origin;
					}
					break;
				}
				break;
			}
			// Waits one frame; the loop runs until GameFinish stops it.
			yield return null;
		}

	}
}
