/*
 * Inverts backface culling while this camera renders a mirrored view, restores it after rendering
 * or on destroy, and sets the camera to MirrorReflection's reflection texture.
 */
using UnityEngine;
public class ReflectionCameraControl : MonoBehaviour
{

    private void OnPreRender()
    {
        GL.SetRevertBackfacing(true);
    }


    private void OnPostRender()
    {
        GetComponent<Camera>().targetTexture = MirrorReflection.m_ReflectionTexture;
        GL.SetRevertBackfacing(false);
    }


    void OnDestroy()
    {
        GL.SetRevertBackfacing(false);
    }
}
