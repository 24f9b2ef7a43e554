/*
 * Concrete, attachable ReconstructionAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class ReconstructionBehaviour : ReconstructionAbstractBehaviour
    {
    }
}
