using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A custom handler that automatically destroys associated Render components.
    /// </summary>
    public class TurnOffWordBehaviour : MonoBehaviour
    {
		/// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake ()
        {
            // Removal happens only when QCAR is enabled; otherwise the mesh and label stay.
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                // We will remove these components ourselves
                MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
                Destroy(meshRenderer);

                // The "Text" child is optional; when it is absent nothing else is destroyed.
                Transform textObject = transform.FindChild ("Text");
                if(textObject != null)
                {
                    Destroy (textObject.gameObject);
                }
            }
        }
    }
}
