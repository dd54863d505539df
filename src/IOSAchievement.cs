/*
 * Sends achievement progress to a native function linked into the iOS app binary.
 */
using System.Runtime.InteropServices;

public static class IOSAchievement {
	
	[DllImport ("__Internal")]
	public static extern void _ReportAchievement (string achievementID, float progress);
	
}
