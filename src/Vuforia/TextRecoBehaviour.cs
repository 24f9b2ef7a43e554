/*
 * Concrete, attachable TextRecoAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
    public class TextRecoBehaviour : TextRecoAbstractBehaviour
    {
    }
}
