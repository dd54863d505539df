/*
 * Scrolls an endless vertical path built from two segments: A is the current one and B sits 16
 * units above it, and both move down at speed each frame. When B reaches y 0, A is hidden, B
 * becomes A, and Make places the next pooled pattern above it. OnPathStart, called from outside,
 * updates CurrentIndex and, on every second call, starts a coroutine that blends both segments to
 * a new palette colour. Revival mode turns every collider on both segments, and on later segments,
 * into a trigger. Awake calls Init before any Update, because Move needs both segments set.
 */
using UnityEngine;
using System.Collections;

public class PathManager : MonoBehaviour {

        public GameObject[] PatternPrefab;
        public GameObject Start_Path;

        /// <summary>
        /// Pool matching PatternPrefab by index, so each prefab is instantiated at most once and
        /// then reused.
        /// </summary>
        private GameObject[] PatternInstances;
        private GameObject A_Path;
        private GameObject B_Path;
        /// <summary>
        /// MadePathIndex is the prefab index of B, and beforeIndex is the one Make must not pick
        /// again.
        /// </summary>
        private int MadePathIndex;
        private int beforeIndex;
	private bool isRevival = false;
	private bool changingColor = false;
	private int pathCount = 0;
	/// <summary>
	/// A value of -1 means no palette colour is chosen yet, so new segments get basicColor.
	/// </summary>
	private int colorIndex = -1;
	private Color basicColor;

	private Color[] colors;

        
        public int CurrentIndex { get; protected set; } // 현재 캐릭터가 위치한 구간
        public bool CameraLock  { get; protected set; }
        public float speed { get; set; } // 스테이지 상승 속도

	void Awake () {

		basicColor = new Color (0.0f, 0.35f, 0.55f);
		colors = new Color[6];
		colors [0] = new Color (0.51f, 0.71f, 1.0f);
		colors [1] = new Color (0.51f, 0.90f, 1.0f);
		colors [2] = new Color (0.51f, 1.00f, 0.75f);
		colors [3] = new Color (1f, 0.86f, 0.47f);
		colors [4] = new Color (1f, 0.43f, 0.59f);
		colors [5] = new Color (1f, 0.59f, 0.47f);
		
		// Must be allocated before Init, which indexes this pool.
		PatternInstances = new GameObject[PatternPrefab.Length];
	
		Init();
	}

        void Update() {
			Move(); 
        }

        public void Init () { // 초기화
				changingColor = false;

                CameraLock = true;
                CurrentIndex = 0;
		pathCount = 0;
		colorIndex = -1;
                // Hides segments left over when Init is called again to restart.
                if (A_Path != null)
                        A_Path.SetActive(false);
                if (B_Path != null)
                        B_Path.SetActive(false);

                A_Path = Start_Path;
                A_Path.SetActive(true);
                A_Path.transform.position = Vector3.zero;

		// Makes the start segment solid again, in case revival mode had turned its colliders into
		// triggers.
		BoxCollider2D[] boxC = A_Path.GetComponentsInChildren<BoxCollider2D>();
		foreach (BoxCollider2D col in boxC){
			col.isTrigger = false;
		}

                MadePathIndex = Random.Range(0, PatternPrefab.Length);
		if (PatternInstances[MadePathIndex] == null) {
                // New segments sit 16 units above A, which is the spacing that Move relies on.
                PatternInstances[MadePathIndex] = Instantiate(PatternPrefab[MadePathIndex], new Vector3(0, A_Path.transform.position.y+16f, 0f), transform.rotation) as GameObject;
		}
		else {
                        PatternInstances[MadePathIndex].transform.position = new Vector3(0, A_Path.transform.position.y+16f, 0f);
                        PatternInstances[MadePathIndex].SetActive(true);
		}

                B_Path = PatternInstances[MadePathIndex];             
		// A reused segment may still hold revival triggers.
		foreach (BoxCollider2D col in B_Path.GetComponentsInChildren<BoxCollider2D>()){
			col.isTrigger = false;
		}
                // Remembered so that the first Make call picks a different pattern.
                beforeIndex = MadePathIndex;

		// colorIndex was just reset to -1, so both segments go back to basicColor.
		SpriteRenderer[] rA = A_Path.GetComponentsInChildren<SpriteRenderer>();
		SpriteRenderer[] rB = B_Path.GetComponentsInChildren<SpriteRenderer>();

		foreach(SpriteRenderer ren in rA){
			ren.color = basicColor;
		}
		foreach(SpriteRenderer ren in rB){
			ren.color = basicColor;
		}
        }

        void Move () {
                // Frame-rate independent: with speed 4 and deltaTime 0.02, each segment drops 0.08
                // units.
                A_Path.transform.Translate(Vector3.down * speed  * Time.deltaTime);
                B_Path.transform.Translate(Vector3.down * speed  * Time.deltaTime);

                // B is placed relative to A's current y, so overshoot keeps the spacing exact: if
                // B is at -0.05, the new B goes to 15.95.
                if (B_Path.transform.position.y <= 0) {
                        A_Path.SetActive(false);
                        A_Path = B_Path;

                        Make();     
                }
        }

	/// <summary>
	/// Each frame it blends every renderer of A and B toward colors[colorIndex], then snaps them
	/// all and clears changingColor once close enough.
	/// </summary>
	IEnumerator colorChange(){
		while (changingColor){
			SpriteRenderer[] renderersA = A_Path.GetComponentsInChildren<SpriteRenderer>();
			SpriteRenderer[] renderersB = B_Path.GetComponentsInChildren<SpriteRenderer>();

			// The first renderer's green channel alone measures progress for both segments; a gap
			// within 0.005 counts as done.
			float deltaA = renderersA [0].color.g - colors [colorIndex].g;
			if (deltaA >= -0.005f && deltaA <= 0.005f) {
				foreach (SpriteRenderer rA in renderersA) {
					rA.color = colors [colorIndex];
				}	
				foreach (SpriteRenderer r in renderersB) {
					r.color = colors [colorIndex];
				}
				changingColor = false;
			}else{
				foreach(SpriteRenderer rA in renderersA){
					// A factor of 10 times deltaTime closes a share of the remaining gap each
					// frame: at deltaTime 0.016, that is 16 percent.
					rA.color = Color.Lerp(rA.color, colors[colorIndex], 10f * Time.deltaTime);
				}
				foreach(SpriteRenderer r in renderersB){
					r.color = Color.Lerp(r.color, colors[colorIndex], 10f * Time.deltaTime);
				}
			}    
			yield return null;
		}
		StopCoroutine ("colorChange");
	}

        public void OnPathStart()  {
                // Folds the pattern index into 0 to 4, so index 7 gives 2.
                CurrentIndex = MadePathIndex % 5;
		pathCount++;
		// pathCount has just been incremented, so the colour changes on calls 2, 4, 6 and so on.
		if (pathCount % 2 == 0 && pathCount != 0) {
			ChangeColor ();
		}	
        }

	public void ChangeColor(){
		changingColor = true;
		int cIndex = 0;
		// Rerolls until the pick differs from the current colour; on the first change, -1 lets any
		// pick through.
		do{
			cIndex = Random.Range (0, colors.Length);
		}while(cIndex == colorIndex);
		colorIndex = cIndex;
		StartCoroutine ("colorChange");
	}

	/// <summary>
	/// Trigger colliders no longer block physics but still report contacts; isRevival lets Make
	/// apply the same to new segments.
	/// </summary>
	public void RevivalModeOn(){
		isRevival = true;
		BoxCollider2D[] colsA = A_Path.GetComponentsInChildren<BoxCollider2D> ();
		BoxCollider2D[] colsB = B_Path.GetComponentsInChildren<BoxCollider2D> ();
		foreach (BoxCollider2D colA in colsA) {
			colA.isTrigger = true;
		}
		foreach (BoxCollider2D colB in colsB) {
			colB.isTrigger = true;
		}
	}

	public void RevivalModeOff(){
		isRevival = false;
		BoxCollider2D[] colsA = A_Path.GetComponentsInChildren<BoxCollider2D> ();
		BoxCollider2D[] colsB = B_Path.GetComponentsInChildren<BoxCollider2D> ();
		foreach (BoxCollider2D colA in colsA) {
			colA.isTrigger = false;
		}
		foreach (BoxCollider2D colB in colsB) {
			colB.isTrigger = false;
		}
	}

        void Make () {
               // Prevents the same pattern from appearing twice in a row.
               do{	
                        MadePathIndex = Random.Range(0, PatternPrefab.Length);
                }while(beforeIndex == MadePathIndex);

		if (PatternInstances[MadePathIndex] == null) {
                        PatternInstances[MadePathIndex] = Instantiate(PatternPrefab[MadePathIndex], new Vector3(0, A_Path.transform.position.y+16f, 0f), transform.rotation) as GameObject;
                }
                else {
                        PatternInstances[MadePathIndex].transform.position = new Vector3(0, A_Path.transform.position.y+16f, 0f);
                        PatternInstances[MadePathIndex].SetActive(true);
                }
                B_Path = PatternInstances[MadePathIndex];
		BoxCollider2D[] colsB = B_Path.GetComponentsInChildren<BoxCollider2D> ();
		// Matches the new segment's colliders to the current revival mode.
		if (isRevival) {
			foreach (BoxCollider2D colB in colsB) {
				colB.isTrigger = true;
			}
		} else {
			foreach (BoxCollider2D colB in colsB) {
				colB.isTrigger = false;
			}
		}


		SpriteRenderer[] renders = B_Path.GetComponentsInChildren<SpriteRenderer>();
		foreach (SpriteRenderer r in renders) {
			// New segments take the current colour at once, without the gradual blend.
			if (colorIndex == -1) {
				r.color = basicColor;
			} else {
				r.color = colors [colorIndex];
			}	
		}


                beforeIndex = MadePathIndex;
        }
}
