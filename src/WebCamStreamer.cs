/*
 * Wraps each webcam Unity reports at construction in a RemoteWebCamDevice and starts or stops
 * streams by device name; cameras attached later are not in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class WebCamStreamer {
	List<RemoteWebCamDevice> devices = new List<RemoteWebCamDevice> ();
	public WebCamStreamer() {
		foreach (WebCamDevice device in WebCamTexture.devices) {
			devices.Add (new RemoteWebCamDevice (device));
		}
	}

	public RemoteWebCamDevice[] Devices { get { return devices.ToArray (); } }

	/// <summary>
	/// Searches in order and returns the first device whose name matches exactly, or null when none
	/// does; StartStream and StopStream check for that null.
	/// </summary>
	RemoteWebCamDevice GetDevice(string deviceName ) {
		foreach (var dev in devices) {
			if (dev.name == deviceName) {
				return dev;
			}
		}
		return null;
	}

	public bool StartStream(string deviceName, int width, int height, int fps) {
		RemoteWebCamDevice device = GetDevice(deviceName);
		if (device == null)
			return false;
		device.StartStream (width, height, fps);
		return true;
	}

	public void StopStream(string deviceName) {
		RemoteWebCamDevice device = GetDevice(deviceName);
		if (device == null)
			return;
		device.StopStream ();
	}

	public void OnDisconnect() {
		foreach (var device in devices) {
			device.StopStream ();
		}
	}
}
