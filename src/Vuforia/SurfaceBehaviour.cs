/*
 * Concrete, attachable SurfaceAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class SurfaceBehaviour : SurfaceAbstractBehaviour
    {
    }
}
