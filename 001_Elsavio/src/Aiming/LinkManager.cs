/*
 * Sets up the native Android link SDK, the activity listener and LinkSystem with the debug flag,
 * then creates the authentication and purchase handlers it exposes.
 */
namespace Elsavio.Aiming
{
    using UnityEngine;

    public class LinkManager
    {
        private static LinkManager _instance;

        public readonly AuthenticationHandler AuthenticationHandler;
        public readonly PurchaseHandler PurchaseHandler;

        private LinkManager(bool debug)
        {
            AndroidJavaUtil.LinkAuth().CallStatic("initialize", AndroidJavaUtil.CurrentActivity());
            
            AndroidJavaObject instance = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            instance.Call("setListener", new AndroidActivityListener());
            LinkSystem.Initialize();
            LinkSystem.SetDebugEnabled(debug);
            
            AuthenticationHandler = new AuthenticationHandler();
            PurchaseHandler = new PurchaseHandler();
        }
        
        public static LinkManager Instance(bool debug)
        {
            // If a "LinkWrapper" game object exists, this returns whatever is already stored.
            // Otherwise every call builds a new manager, which repeats the native setup and
            // replaces the stored one.
            if(GameObject.Find("LinkWrapper") != null) {
            } else {
                _instance = new LinkManager(debug);
            }
   
            return _instance;
        }
    }
}
