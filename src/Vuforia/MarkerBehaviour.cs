/*
 * Concrete, attachable MarkerAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class MarkerBehaviour : MarkerAbstractBehaviour
    {
    }
}
