/*
 * At Start, passes animation values to this renderer's shader through a MaterialPropertyBlock, so
 * each object gets its own values without a separate material instance. It also derives
 * _AspectScale from the renderer's world bounds and the wiggle amplitudes.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class ShaderAnimation : MonoBehaviour
{

    public Vector2 wiggleSpeeds;
    public Vector2 wiggleAmplitudes;

    public float sinRotateSpeed;
    public float sinRotateAmplitude;

    public float scaleSpeed;
    public float scaleAmplitude;

    public float rotateSpeed;

    Renderer renderer;

    void Start()
    {
        renderer = GetComponent<Renderer>();

        MaterialPropertyBlock block = new MaterialPropertyBlock();

        // Packs the wiggle settings into one vector: speeds in x and y, amplitudes in z and w.
        block.SetVector("_WiggleData",new Vector4(wiggleSpeeds.x,wiggleSpeeds.y,wiggleAmplitudes.x,wiggleAmplitudes.y));
        block.SetFloat("_SinRotateSpeed", sinRotateSpeed);
        block.SetFloat("_SinRotateAmplitude", sinRotateAmplitude);

        block.SetFloat("_ScaleSpeed", scaleSpeed);
        block.SetFloat("_ScaleAmplitude", scaleAmplitude);

        block.SetFloat("_RotateSpeed", rotateSpeed);

        float minLength = Mathf.Min(renderer.bounds.extents.x, renderer.bounds.extents.y);
        float maxLength = Mathf.Max(renderer.bounds.extents.x, renderer.bounds.extents.y);

        // With no wiggle, the aspect scale is left at 1.
        if (wiggleAmplitudes.sqrMagnitude == 0)
        {
            block.SetFloat("_AspectScale", 1.0f);
        }
        else
        {
            // Example: extents 1 and 2 with a largest amplitude of 0.5 give (1/2)×(1/1.5) ≈ 0.333.
            float amplitudeMaxLength = minLength + Mathf.Max(wiggleAmplitudes.x,wiggleAmplitudes.y);
            block.SetFloat("_AspectScale", (minLength / maxLength) * (minLength / amplitudeMaxLength));
        }

        renderer.SetPropertyBlock(block);
    }
}
