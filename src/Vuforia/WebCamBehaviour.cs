/*
 * Concrete, attachable WebCamAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class WebCamBehaviour : WebCamAbstractBehaviour
    {
    }
}
