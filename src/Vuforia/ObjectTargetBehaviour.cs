/*
 * Concrete, attachable ObjectTargetAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class ObjectTargetBehaviour : ObjectTargetAbstractBehaviour
    {
    }
}
