using UnityEngine;


namespace Vuforia
{
	/// <summary>
	/// A custom handler that implements the ITrackableEventHandler interface.
	/// imesh tells the page scripts and Manger whether the target is in view.
	/// </summary>
	public class DefaultTrackableEventHandler : MonoBehaviour,
												ITrackableEventHandler
	{
		#region PRIVATE_MEMBER_VARIABLES
		
		private TrackableBehaviour mTrackableBehaviour;
		
		#endregion // PRIVATE_MEMBER_VARIABLES
		
		public bool imesh;
		
		#region UNTIY_MONOBEHAVIOUR_METHODS
		
		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}
		
		#endregion // UNTIY_MONOBEHAVIOUR_METHODS
		
		
		
		#region PUBLIC_METHODS
		
		/// <summary>
		/// Implementation of the ITrackableEventHandler function called when the
		/// tracking state changes.
		/// </summary>
		public void OnTrackableStateChanged(
										TrackableBehaviour.Status previousStatus,
										TrackableBehaviour.Status newStatus)
		{
			if (newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingFound();
			}
			else
			{
				OnTrackingLost();
			}
		}
		
		#endregion // PUBLIC_METHODS
		
		
		
		#region PRIVATE_METHODS
		
		void OnTrackingFound()
		{
			imesh = true;
			Enable(true);
			
			// Manger selects the animal slot by the target's name.
			Manger manger = (Manger)FindObjectOfType(typeof(Manger));
			manger.receive(mTrackableBehaviour.TrackableName);
			
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		}
		
		
		void OnTrackingLost()
		{
			imesh = false;
			Enable(false);
			
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		}
		
		void Enable(bool on)
		{
			foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
			{
				component.enabled = on;
			}
			
			foreach (Collider component in GetComponentsInChildren<Collider>(true))
			{
				component.enabled = on;
			}
		}
		
		#endregion // PRIVATE_METHODS
	}
}
