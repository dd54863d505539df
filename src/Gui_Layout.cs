using UnityEngine;

public class Gui_Layout : MonoBehaviour
{
	public enum animationValue { alpha }

	//animation set in the scene: value moves from -> to at speed per second, again and again when loop
	public animationValue value = animationValue.alpha;
	public float from = 0f;
	public float to = 1f;
	public float speed = 1f;
	public bool loop = false;

	//layout in fractions of the screen (x, y, width, height)
	public Rect layout;

	bool isAnimating = false;
	float progress;

	void Start(){
		Init ();
	}

	void Update(){
		if (!isAnimating) {
			return;
		}
		progress += speed * Time.deltaTime;
		setAlpha (Mathf.Lerp (from, to, progress));
		if (progress >= 1f) {
			if (loop) {
				progress = 0f;
			} else {
				isAnimating = false;
			}
		}
	}

	//lays the element out for the current screen
	public void Init(){
		GUITexture guiTexture = GetComponent<GUITexture> ();
		if (guiTexture != null) {
			guiTexture.pixelInset = new Rect (layout.x * Screen.width, layout.y * Screen.height, layout.width * Screen.width, layout.height * Screen.height);
		}
		GUIText guiText = GetComponent<GUIText> ();
		if (guiText != null) {
			guiText.pixelOffset = new Vector2 (layout.x * Screen.width, layout.y * Screen.height);
		}
	}

	public void animate(animationValue value, float from, float to, float speed, bool loop){
		this.value = value;
		this.from = from;
		this.to = to;
		this.speed = speed;
		this.loop = loop;
		animate ();
	}

	public void animate(){
		progress = 0f;
		setAlpha (from);
		isAnimating = true;
	}

	public void initializeAnimation(){
		isAnimating = false;
		setAlpha (from);
	}

	void setAlpha(float alpha){
		GUITexture guiTexture = GetComponent<GUITexture> ();
		if (guiTexture != null) {
			Color c = guiTexture.color;
			c.a = alpha;
			guiTexture.color = c;
		}
		GUIText guiText = GetComponent<GUIText> ();
		if (guiText != null) {
			Color c = guiText.color;
			c.a = alpha;
			guiText.color = c;
		}
	}
}
