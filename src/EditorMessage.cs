/// <summary>
/// These numbers are the codes sent over the link and must not change.
/// </summary>
public enum EditorMessage : int {
	Invalid = 0,
	Hello = 1,			//Gives client and server version.
	GyroSettings = 2,	//Send gyro settings
	ScreenOrientation = 3,	//Force a screen orientation
	ScreenStream = 10,
	WebCamStartStream = 20,
	WebCamStopStream = 21,
	Reserved = 255,
}
