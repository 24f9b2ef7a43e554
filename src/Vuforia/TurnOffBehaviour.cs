using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A custom handler that automatically destroys associated Render components.
    /// </summary>
    public class TurnOffBehaviour : TurnOffAbstractBehaviour
    {
		/// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            // The editor mesh is removed only when QCAR is enabled; otherwise it stays visible.
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                // We will remove these components ourselves
                MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
                // Destroy takes effect at the end of the frame, not immediately.
                Destroy(meshRenderer);
                MeshFilter meshFilter = GetComponent<MeshFilter>();
                Destroy(meshFilter);
            }
        }
    }
}
