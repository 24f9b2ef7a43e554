using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A custom handler that replaces materials of Plane associated
    /// with this behaviour by a mask material.
    /// </summary>
    public class MaskOutBehaviour : MaskOutAbstractBehaviour
    {
		/// <summary>
        /// Start is called just before any of the
        /// Update methods is called the first time.
        /// </summary>
        void Start()
        {
            // With QCAR disabled the original materials are left untouched.
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                Renderer component = GetComponent<Renderer>();
                int materialCount  = component.materials.Length;

                // A single material is swapped directly; otherwise every slot gets the mask,
                // keeping the slot count.
                if (materialCount == 1)
                {
                    component.sharedMaterial = maskMaterial;
                }
                else
                {
                    Material[] materialArray = new Material[materialCount];

                    for (int i = 0; i < materialCount; ++i)
                    {
                        materialArray[i] = maskMaterial;
                    }

                    component.sharedMaterials = materialArray;
                }
            }
        }
    }
}
