/*
 * Bridges Unity scripts to the app's Android activity over JNI. InitializeUI caches the current
 * activity taken from UnityPlayer, copies display metrics that the activity reports into static
 * properties, then applies immersive full-screen flags through holdUI. The other methods forward
 * callback-object, leaderboard, logging and toast calls to that cached activity, so InitializeUI
 * must run before any of them on Android. On other platforms every method returns at once.
 */
using UnityEngine;

public class AndroidUtil
{
	/// <summary>
	/// Bit values of Android's View system UI visibility flags; holdUI combines a subset of them.
	/// </summary>
	private const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 2;			// hide navigation bar
	private const int SYSTEM_UI_FLAG_LAYOUT_STABLE = 256;			
	private const int SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION = 512;	// layout hide navigation
	private const int SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN = 1024;		// lay out as if full screen
	private const int SYSTEM_UI_FLAG_IMMERSIVE = 2048;				// swipe to see navigation bar
	private const int SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 4096;		// automatic hiding of navigation bar after every show
	private const int SYSTEM_UI_FLAG_FULLSCREEN = 4;				// hide status bar
	private const int SYSTEM_UI_FLAG_LOW_PROFILE = 1;				// dim the navigation bar and status bar icons
	
	/// <summary>
	/// Values for the length argument of ToastMessage.
	/// </summary>
	public const int TOAST_LENGTH_LONG = 1;
	public const int TOAST_LENGTH_SHORT = 0;
	
	/// <summary>
	/// Android density buckets in dots per inch, for comparison with DensityDPI.
	/// </summary>
	public const int MDPI = 160;
	public const int HDPI = 240;
	public const int XHDPI = 320;
	public const int XXHDPI = 480;
	public const int XXXHDPI = 640;
	
	/// <summary>
	/// Set only by InitializeUI on Android; elsewhere they stay zero.
	/// </summary>
	public static float Density { get; protected set; }
	public static int DensityDPI { get; protected set; }
	public static int HeightPixels { get; protected set; }
	public static int WidthPixels { get; protected set; }
	public static float ScaledDensity { get; protected set; }
	public static float XDPI { get; protected set; }
	public static float YDPI { get; protected set; }
	
	/// <summary>
	/// Null until InitializeUI runs; every Android call below dereferences it.
	/// </summary>
	private static AndroidJavaObject activityInstance = null;
	
	public static void InitializeUI()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
	
		using (var UPClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (var metricsClass = new AndroidJavaClass("android.util.DisplayMetrics"))
		{
			activityInstance = UPClass.GetStatic<AndroidJavaObject>("currentActivity");
			
			Density = activityInstance.Call<float>("getDensity");
			ScaledDensity = activityInstance.Call<float>("getScaledDensity");
			
			DensityDPI = activityInstance.Call<int>("getDensityDpi");
			WidthPixels = activityInstance.Call<int>("getWidthPixels");
			HeightPixels = activityInstance.Call<int>("getHeightPixels");
			
			XDPI = activityInstance.Call<float>("getXdpi");
			YDPI = activityInstance.Call<float>("getYdpi");

		}
	
		// Runs after the activity is cached, since holdUI calls through it.
		holdUI();
	}
	
	public static void holdUI()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
	    // 4096|4|1024|256|1 = 5381: sticky immersive mode, hidden status bar, stable full-screen
	    // layout and dimmed icons; the navigation-hiding bits are not included.
	    activityInstance.Call("setSystemUIVisiblity", SYSTEM_UI_FLAG_IMMERSIVE_STICKY | SYSTEM_UI_FLAG_FULLSCREEN | SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN | SYSTEM_UI_FLAG_LAYOUT_STABLE | SYSTEM_UI_FLAG_LOW_PROFILE );
	}
	
	public static void SetGameObject(string name) {

		if (Application.platform != RuntimePlatform.Android) {
			return;
		}

			activityInstance.Call("setGameObjectName", name);
	}



	public static void connectGoogleApi() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		activityInstance.Call("connectGoogleApi");
	}

	public static void uploadLeaderboard(string id, int value) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		// The id and score go unchanged to the activity's Java method.
		activityInstance.Call("uploadLeaderboard", id, value);
	}

	public static void showLeaderboard(string id) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		activityInstance.Call("showLeaderboard", id);
	}


	public static void LogMessage(string tag, string msg) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		activityInstance.Call("log", tag, msg);
	}
	
	public static void ToastMessage(string msg, int length) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		activityInstance.Call("toastMsg", msg, length);
	}
}
