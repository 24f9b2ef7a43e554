/*
 * Concrete KeepAliveAbstractBehaviour that can only be added alongside a QCARBehaviour.
 */
using UnityEngine;


namespace Vuforia
{
    [RequireComponent(typeof(QCARBehaviour))]
    public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
    {
    }
}
