using UnityEngine;

public class Character : MonoBehaviour {

	private float speed;

	public CharacterState state;

	public ParticleSystem particles;
	public CameraMove CameraMover;
	public PathManager pManager;
	public GameManager gm;
	public AudioSource AudioPlayer;
	public AudioClip[] sound;
	public GameObject anotherSpeaker;
	public Animator animator;
	public SpriteRenderer PlayerRenderer;

	private CharacterState beforeState;
	private bool isRevivalMode;

	private Vector3 originPos;
	private int pathTurning;

	private int soundState;	//sound setting, 0 = sound on

	private Color basicColor;
	private bool isCollisionStay;

	//Player speed
	public float Speed{
		get{return speed;}
		set{
			speed = value;

			Vector3 particleAxisVec = new Vector3 (0, speed, 0);
			ParticleSystem.Particle[] particleBuffer = new ParticleSystem.Particle[particles.particleCount];
			int particleCount = particles.GetParticles (particleBuffer);
			for (int i = 0; i < particleCount; i++) {
				particleBuffer [i].velocity = particleAxisVec;
			}
			particles.SetParticles (particleBuffer, particleCount);

			if (CameraMover != null) {
				CameraMover.speed = value;
			}
		}
	}

	void Start () {
		basicColor = new Color (0.27f, 0.9f, 0.86f);
		originPos = new Vector3 (0.0f, 0.0f, 0.0f);
		PlayerRenderer.color = basicColor;

		Init ();
	}

	// Update is called once per frame
	void Update () {
		//user input(method = if start dragging)
		if (Input.touchCount > 0 && state != CharacterState.DEATH && gm.state == GameState.PLAY) {
			//when user puches screen(this distinguish between keeping-touch and touching-time)
			if(Input.GetTouch(0).phase == TouchPhase.Began && !isCollisionStay) {

				if( soundState == 0 && gm.state == GameState.PLAY )
					anotherSpeaker.SendMessage("SoundPlay");

				if (state == CharacterState.LEFT) {//if player is on left
					state = CharacterState.RIGHT;	//change right
				} else {
					state = CharacterState.LEFT;	//change left
				}
			}
		}

		if (isRevivalMode) {
			if (state == CharacterState.LEFT) {
				this.transform.Translate (Vector3.left * speed * 1.2f * Time.deltaTime);
			} else if (state == CharacterState.RIGHT) {
				this.transform.Translate (Vector3.right * speed * 1.2f * Time.deltaTime);
			} 
		} else {
			if (state == CharacterState.LEFT) {
				this.transform.Translate (Vector3.left * speed * Time.deltaTime);
			} else if (state == CharacterState.RIGHT) {
				this.transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
		}
	}

	//initialize variables
	void Init()
	{
		CameraMover.Init ();

		state = CharacterState.RIGHT;
		isRevivalMode = false;
		isCollisionStay = false;

		transform.position = originPos;
		transform.rotation = Quaternion.identity;
		pathTurning = 0;
		soundState = PlayerPrefs.GetInt ("pref_sound");	//gets current sound state
	}

	public void Reset(){
		Init ();
		animator.SetTrigger ("start");
	}

	public void ParticlePlay(){
		particles.Play ();
	}

	public void ParticleStop(){
		particles.Stop ();
	}

	public void RevivalModeOn(){
		soundState = PlayerPrefs.GetInt ("pref_sound");
		isRevivalMode = true;
		pManager.RevivalModeOn ();

		animator.SetTrigger ("start");
		animator.SetTrigger ("revival");

		particles.Stop ();
		state = beforeState;

		//Position change after mediate
		Vector3 tempVec = CameraMover.CurrentCamera.gameObject.transform.position;
		transform.position = new Vector3 (tempVec.x / 2, transform.position.y, 0);
	}

	public void RevivalModeOff(){
		isRevivalMode = false;
		pManager.RevivalModeOff ();

		particles.Play ();
	}

	public void SoundPlay(int num)
	{
		AudioPlayer.clip = sound [num];
		AudioPlayer.Play ();
	}

	void GameOver(){

		//save current state
		beforeState = state;

		state = CharacterState.DEATH;

		//play game over sound
		if (soundState == 0) {
			SoundPlay (0);
		}
		gm.GameOver ();

		//Send animaion signal
		animator.SetTrigger ("death");
		CameraMover.StartShaking ();
	}
		
	void OnTriggerEnter2D(Collider2D collider){

		//Character pass Path collider
		if (collider.gameObject.tag == "path") {
			
			switch (pathTurning) {
			//this situation needs to resize camera
			case 0:
				//resize camera
				pManager.OnPathStart ();
				CameraMover.CurrentIndex = pManager.CurrentIndex;	//Execute camera resizing
				CameraMover.TurningPoint = pathTurning;

				//Not a middle stage
				if (pManager.CurrentIndex != 0) 
					pathTurning += 1;
				
				break;

			//this situation needs to turn to the right
			case 1:
				CameraMover.TurningPoint = pathTurning;

				//add turning point
				if (pManager.CurrentIndex == 3 || pManager.CurrentIndex == 4)
					pathTurning += 1;	//additionally return to origin pos
				else
					pathTurning = 0;

				break;

			//this is the last situation
			case 2:
				CameraMover.TurningPoint = pathTurning;
				pathTurning = 0;	//initiate
				break;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collider){
		//in revival mode the player bounces off instead of dying
		if (isRevivalMode && !isCollisionStay) {
			isCollisionStay = true;
			if (state == CharacterState.LEFT) {
				state = CharacterState.RIGHT;
			} else {
				state = CharacterState.LEFT;
			}
		} else if (state != CharacterState.DEATH) {
			GameOver ();
		}
	}

	void OnCollisionExit2D(Collision2D collider){
		isCollisionStay = false;
	}

	//Call back by "animator" events in the animation clip
	void OnAnimationFinished(){
		//Character's game statement is gameover
		CameraMover.StopShaking ();
		gm.PopupFinalUI ();
	}
}
