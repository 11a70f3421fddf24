using UnityEngine;

/// <summary>
/// One camera that WebCamStreamer can stream: plays a WebCamTexture of its device at the asked size
/// and rate.
/// </summary>
public class RemoteWebCamDevice {
	WebCamDevice device;
	WebCamTexture texture;

	public RemoteWebCamDevice(WebCamDevice device) {
		this.device = device;
	}

	public string name { get { return device.name; } }

	public void StartStream(int width, int height, int fps) {
		StopStream ();
		texture = new WebCamTexture (device.name, width, height, fps);
		texture.Play ();
	}

	public void StopStream() {
		if (texture != null)
			texture.Stop ();
	}
}
