/*
 * Receives Android activity lifecycle events from Java and forwards resume, pause and activity
 * results, with the current activity, to the LinkAuth and LinkPurchase Java classes. Restart,
 * start and stop are ignored.
 */
using UnityEngine;

public class AndroidActivityListener : AndroidJavaProxy {

	/// <summary>
	/// AndroidJavaProxy dispatches Java interface calls by method name, so these lowercase names
	/// must match the Java interface.
	/// </summary>
	public AndroidActivityListener () : base ("com.aiming.unity.CustomUnityPlayerActivityListener") {
	}

	public void onResume () {
		AndroidJavaClass linkAuth = AndroidJavaUtil.LinkAuth();
		linkAuth.CallStatic("onResume", new object[]{AndroidJavaUtil.CurrentActivity()});
	}

	public void onPause () {
		AndroidJavaClass linkAuth = AndroidJavaUtil.LinkAuth();
		linkAuth.CallStatic("onPause", new object[]{AndroidJavaUtil.CurrentActivity()});
	}
	
	public void onRestart () {
	}
	
	public void onStart () {
	}
	
	public void onStop () {
	}
	
	public void onActivityResult (int requestCode, int resultCode, AndroidJavaObject data) {
		AndroidJavaClass linkPurchase = AndroidJavaUtil.LinkPurchase();
		// The purchase handler gets the activity result first. If it returns true, the result is
		// treated as consumed and LinkAuth never sees it.
		bool resultPurchase = linkPurchase.CallStatic<bool>("onActivityResult", new object[]{AndroidJavaUtil.CurrentActivity(), requestCode, resultCode, data});
		if (resultPurchase) {
			return;
		}
		AndroidJavaClass linkAuth = AndroidJavaUtil.LinkAuth();
		linkAuth.CallStatic("onActivityResult", new object[]{AndroidJavaUtil.CurrentActivity(), requestCode, resultCode, data});
	}
}
