// Stand-in for Vuforia's runtime: the abstract behaviours that src/Vuforia derives from (empty but for
// what src/ calls), the trackable and its status events, the Unity players, the behaviour component
// factory and the camera device. The camera side is the host: it reports a target's status through
// TrackableBehaviour.ReportStatus. The tracker is on here, and this is not play mode.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public abstract class KeepAliveAbstractBehaviour : MonoBehaviour {}
	public abstract class MarkerAbstractBehaviour : MonoBehaviour {}

	public abstract class MaskOutAbstractBehaviour : MonoBehaviour
	{
		public Material maskMaterial;
	}

	public abstract class MultiTargetAbstractBehaviour : MonoBehaviour {}
	public abstract class ObjectTargetAbstractBehaviour : MonoBehaviour {}
	public abstract class PropAbstractBehaviour : MonoBehaviour {}

	public abstract class QCARAbstractBehaviour : MonoBehaviour
	{
		public IUnityPlayer unityPlayer;
		protected void SetUnityPlayerImplementation (IUnityPlayer implementation) { unityPlayer = implementation; }
	}

	public abstract class ReconstructionAbstractBehaviour : MonoBehaviour {}
	public abstract class ReconstructionFromTargetAbstractBehaviour : MonoBehaviour {}
	public abstract class SmartTerrainTrackerAbstractBehaviour : MonoBehaviour {}
	public abstract class SurfaceAbstractBehaviour : MonoBehaviour {}
	public abstract class TextRecoAbstractBehaviour : MonoBehaviour {}
	public abstract class TurnOffAbstractBehaviour : MonoBehaviour {}
	public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour {}
	public abstract class VideoBackgroundAbstractBehaviour : MonoBehaviour {}
	public abstract class VideoTextureRendererAbstractBehaviour : MonoBehaviour {}
	public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour {}
	public abstract class WebCamAbstractBehaviour : MonoBehaviour {}
	public abstract class WordAbstractBehaviour : MonoBehaviour {}

	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND = -1, DETECTED = 2, TRACKED, EXTENDED_TRACKED }

		public string TrackableName;
		Status mStatus = Status.NOT_FOUND;
		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public void RegisterTrackableEventHandler (ITrackableEventHandler handler) { handlers.Add(handler); }

		// The camera side reports the target's new status to the registered handlers, with the previous one.
		public void ReportStatus (Status newStatus)
		{
			Status previous = mStatus;
			mStatus = newStatus;
			foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
		}
	}

	public class WireframeBehaviour : MonoBehaviour
	{
	}

	public interface IUnityPlayer
	{
	}

	public class NullUnityPlayer : IUnityPlayer {}
	public class AndroidUnityPlayer : IUnityPlayer {}
	public class IOSUnityPlayer : IUnityPlayer {}
	public class PlayModeUnityPlayer : IUnityPlayer {}

	public static class QCARRuntimeUtilities
	{
		public static bool IsQCAREnabled () { return true; }
		public static bool IsPlayMode () { return false; }
	}

	public interface IBehaviourComponentFactory
	{
	}

	public static class BehaviourComponentFactory
	{
		public static IBehaviourComponentFactory Instance;
	}

	public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class FactorySetter : Attribute
	{
	}

	public class CameraDevice
	{
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO = 2 }

		public static readonly CameraDevice Instance = new CameraDevice();

		public bool SetFocusMode (FocusMode mode)
		{
			Engine.Show("camera focus " + mode);
			return true;
		}
	}
}
