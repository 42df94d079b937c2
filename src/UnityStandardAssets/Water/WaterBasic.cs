/*
 * Scrolls the shared water material's wave offset over time, in edit mode too, and skips frames
 * with no renderer or material.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        private void Update()
        {
            Renderer renderer = GetComponent<Renderer>();
            if (!renderer)
            {
                return;
            }
            Material material = renderer.sharedMaterial;
            if (!material)
            {
                return;
            }

            Vector4 waveSpeed = material.GetVector("WaveSpeed");
            float waveScale = material.GetFloat("_WaveScale");

            float t = (Time.time/20.0f);
            Vector4 offset4 = waveSpeed*(t * waveScale);
            // Each component is wrapped into 0..1 with Mathf.Repeat; for example, WaveSpeed 2 and
            // _WaveScale 0.5 at 60 s give 2*(3*0.5)=3, which wraps to 0.
            Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset4.x, 1.0f), Mathf.Repeat(offset4.y, 1.0f),
                                                Mathf.Repeat(offset4.z, 1.0f), Mathf.Repeat(offset4.w, 1.0f));
            material.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
