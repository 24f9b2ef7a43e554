/*
 * Concrete VideoBackgroundAbstractBehaviour that can only sit on an object with a Camera.
 */
using UnityEngine;

namespace Vuforia
{
    [RequireComponent(typeof (Camera))]
    public class VideoBackgroundBehaviour : VideoBackgroundAbstractBehaviour
    {
    }
}
