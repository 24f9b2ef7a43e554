/*
 * Concrete, attachable PropAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class PropBehaviour : PropAbstractBehaviour
    {
    }
}
