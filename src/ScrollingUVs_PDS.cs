/*
 * Scrolls a texture on one material of this renderer by adding uvAnimationRate times the frame
 * time to a running offset each LateUpdate.
 */
using UnityEngine;

public class ScrollingUVs_PDS : MonoBehaviour
{

    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {
        // The offset keeps growing while the renderer is disabled, so on re-enable the texture
        // resumes where continuous scrolling would be; at rate (1, 0) after 2 s the offset is (2,
        // 0).
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (GetComponent<Renderer>().enabled)
        {
            // Renderer.materials returns this renderer's own material instances, so other objects
            // sharing the material are not scrolled.
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
