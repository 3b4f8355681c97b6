/*
 * Works like ShaderAnimation for a SpriteRenderer, and also passes the sprite's texture as
 * _MainTex.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteShaderAnimation : MonoBehaviour
{

    public Sprite sprite;
    public Vector2 wiggleSpeeds;
    public Vector2 wiggleAmplitudes;

    public float sinRotateSpeed;
    public float sinRotateAmplitude;

    public float scaleSpeed;
    public float scaleAmplitude;

    public float rotateSpeed;

    SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        MaterialPropertyBlock block = new MaterialPropertyBlock();

        // Passes the sprite's whole texture, so for a sprite packed into an atlas the shader gets
        // the full atlas.
        block.SetTexture("_MainTex", sprite.texture);

		block.SetVector("_WiggleData", new Vector4(wiggleSpeeds.x, wiggleSpeeds.y, wiggleAmplitudes.x, wiggleAmplitudes.y));

		block.SetFloat("_SinRotateSpeed", sinRotateSpeed);
		block.SetFloat("_SinRotateAmplitude", sinRotateAmplitude);

		block.SetFloat("_ScaleSpeed", scaleSpeed);
		block.SetFloat("_ScaleAmplitude", scaleAmplitude);

		block.SetFloat("_RotateSpeed", rotateSpeed);

        float minLength = Mathf.Min(spriteRenderer.bounds.extents.x,spriteRenderer.bounds.extents.y);
        float maxLength = Mathf.Max(spriteRenderer.bounds.extents.x, spriteRenderer.bounds.extents.y);
        // There is no zero-amplitude branch here; with zero amplitudes this equals minLength, the
        // second factor becomes 1, and extents 1 and 2 give 0.5.
        float amplitudeMaxLength = minLength + Mathf.Max(wiggleAmplitudes.x,wiggleAmplitudes.y);
        block.SetFloat("_AspectScale", (minLength / maxLength)*(minLength/amplitudeMaxLength));

        spriteRenderer.SetPropertyBlock(block);
    }

    
}
