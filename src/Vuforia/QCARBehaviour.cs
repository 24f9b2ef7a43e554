/*
 * In Awake, picks a Unity player for the current platform: Android, iOS, play mode, or otherwise a
 * NullUnityPlayer. It hands that player to the base class, then adds
 * ComponentFactoryStarterBehaviour to the same object.
 */
using UnityEngine;


namespace Vuforia
{
    public class QCARBehaviour : QCARAbstractBehaviour
    {
        protected void Awake ()
        {
            IUnityPlayer unityPlayer = new NullUnityPlayer ();
            if (Application.platform == RuntimePlatform.Android) {
								unityPlayer = new AndroidUnityPlayer ();
						} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
								unityPlayer = new IOSUnityPlayer ();
						} else if (QCARRuntimeUtilities.IsPlayMode ()) {
								unityPlayer = new PlayModeUnityPlayer ();
						}
            SetUnityPlayerImplementation(unityPlayer);
            gameObject.AddComponent<ComponentFactoryStarterBehaviour>();
        }
    }
}
