using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Class to access the texture that contains the current camera image.
    /// </summary>
    public class VideoTextureRenderer : VideoTextureRendererAbstractBehaviour
    {
    }
}
