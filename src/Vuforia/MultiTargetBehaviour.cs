/*
 * Concrete, attachable MultiTargetAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
    {
    }
}
