// Stand-in for the Unity engine's Java bridge (AndroidJavaClass, AndroidJavaObject) and for the
// phone's activity behind "com.unity3d.player.UnityPlayer".currentActivity: display metrics come
// from Screen (density 3, 480 dpi); other calls are logged as "activity: METHOD args".
namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		internal static string gameObjectName;

		public T Call<T>(string methodName, params object[] args)
		{
			object value;
			switch (methodName)
			{
				case "getWidthPixels": value = Screen.width; break;
				case "getHeightPixels": value = Screen.height; break;
				case "getDensityDpi": case "getXdpi": case "getYdpi": value = 480; break;
				default: value = 3; break;
			}
			return (T)System.Convert.ChangeType(value, typeof(T));
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "setGameObjectName")
				gameObjectName = (string)args[0];
			Debug.Log("activity: " + methodName + " " + string.Join(" ", args));
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject();

		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)activity;
		}
	}
}
