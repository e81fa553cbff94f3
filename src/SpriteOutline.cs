/*
 * Switches a sprite-outline shader property on the attached SpriteRenderer. It runs in edit mode
 * too and reapplies the color every frame while enabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteOutline : MonoBehaviour
{
    public Color color = Color.white;

    SpriteRenderer spriteRenderer;

    void OnEnable()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        UpdateOutline(true);
    }

    void OnDisable()
    {
        UpdateOutline(false);
    }

    void Update()
    {
        UpdateOutline(true);
    }

    void UpdateOutline(bool outline)
    {
        // A property block changes this renderer only, leaving the shared material untouched.
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        // Reading the current block first keeps any other properties already set on it.
        spriteRenderer.GetPropertyBlock(mpb);
        // The shader reads 1 as outline on and 0 as off; OnDisable passes false to clear it.
        mpb.SetFloat("_Outline", outline ? 1f : 0);
        mpb.SetColor("_OutlineColor", color);
        spriteRenderer.SetPropertyBlock(mpb);
    }
}
