using UnityEngine;

/// <summary>
/// Stored as a byte, so every code must fit in 0 to 255.
/// </summary>
public enum RemoteMessage : byte {
	Invalid = 0,
	Hello = 1,			//Gives client version
	Options = 2,		//Informs server of controller options
	GyroSettings = 3,	//Send gyro settings
	DeviceOrientation = 4,
	TouchInput = 10,
	AccelerometerInput = 11,
	TrackBallInput = 12,
	Key = 13,
	GyroInput = 14,	
	WebCamDeviceList = 20,
	WebCamStream = 21,
	Reserved = 255,
}
