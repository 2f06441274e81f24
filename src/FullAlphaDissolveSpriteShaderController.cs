/*
 * Applies a dissolve material to a sprite. Start copies shaderMaterial, writes the noise scale,
 * width, fade and color to the copy and assigns it to the renderer. It then checks the resulting
 * shader name. The public setters store a value and push all four values again through
 * UpdateShaderProperties. OnValidate does the same in the editor while isEnable is set, and
 * OnDestroy destroys the material copies.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class FullAlphaDissolveSpriteShaderController : MonoBehaviour
{
    /// <summary>
    /// Read only by OnValidate, where false stops editor previews.
    /// </summary>
    public bool isEnable = true;

    private SpriteRenderer spriteRenderer;

    public Material shaderMaterial;

    // shader 参数
    private readonly string FULL_ALPHA_DISSOLVE_NOISE_SCALE = "_FullAlphaDissolveNoiseScale";
    /// <summary>
    /// These property names must match the shader's property names exactly, or the SetFloat,
    /// SetVector and SetColor calls have no visible effect.
    /// </summary>
    private readonly string FULL_ALPHA_DISSOLVE_WIDTH = "_FullAlphaDissolveWidth";
    private readonly string FULL_ALPHA_DISSOLVE_FADE = "_FullAlphaDissolveFade";
    private readonly string COLOR = "_Color";

    // 参数属性
    public Vector2 noiseScale = new Vector2(0.1f, 0.1f);
    public float dissolveWidth = 0.5f;
    public float dissolveFade = 0.5f;
    public Color color = Color.white;

    private Material target;

    private Material origin;

    private bool oldEnable;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer.material != null)
        {
            origin = spriteRenderer.material;
        }

        oldEnable = !isEnable;

        // 检查着色器材质是否指定
        if (shaderMaterial != null)
        {
            // A copy is made so that changing parameters here leaves the shared material asset and
            // other sprites using it untouched.
            target = Instantiate(shaderMaterial); 
            target.SetVector(FULL_ALPHA_DISSOLVE_NOISE_SCALE, noiseScale);
            target.SetFloat(FULL_ALPHA_DISSOLVE_WIDTH, dissolveWidth);
            target.SetFloat(FULL_ALPHA_DISSOLVE_FADE, dissolveFade);
            target.SetColor(COLOR, color);
            spriteRenderer.material = target;
        }
        else
        {
            // Start stops here, so target stays null and no parameters are written.
            Debug.LogError("请在Inspector中指定shaderMaterial");
            return;
        }

        // The check runs after the copy is assigned, so it tests shaderMaterial's shader. On a
        // mismatch the four values were already written above.
        if(spriteRenderer.material.shader.name != "Sprite Shaders Ultimate/2D Lit URP SSU")
        {
            Debug.LogError("Sprite的材质不是 Sprite Shaders Ultimate/2D Lit URP SSU");
            return;
        }

        // 初始化时设置shader属性
        UpdateShaderProperties();
    }

    // 更新Shader属性
    void UpdateShaderProperties()
    {
        // Writes through spriteRenderer.material, which is target once Start has assigned it. The
        // setters must not run before Start, because spriteRenderer is only assigned there.
        if (spriteRenderer.material != null)
        {
            spriteRenderer.material.SetVector(FULL_ALPHA_DISSOLVE_NOISE_SCALE, noiseScale);
            spriteRenderer.material.SetFloat(FULL_ALPHA_DISSOLVE_WIDTH, dissolveWidth);
            spriteRenderer.material.SetFloat(FULL_ALPHA_DISSOLVE_FADE, dissolveFade);
            spriteRenderer.material.SetColor(COLOR, color);
        }
    }

    // 可以通过代码直接设置参数
    public void SetNoiseScale(Vector2 newScale)
    {
        noiseScale = newScale;
        UpdateShaderProperties();
    }

    public void SetDissolveWidth(float width)
    {
        dissolveWidth = width;
        UpdateShaderProperties();
    }

    public void SetDissolveFade(float fade)
    {
        dissolveFade = fade;
        UpdateShaderProperties();
    }

     public void SetColor(Color newColor)
    {
        color = newColor;
        UpdateShaderProperties();
    }

    // 在编辑器中实时预览参数效果
    private void OnValidate()
    {
        // OnValidate can run in the editor before Start, when spriteRenderer is still null, so
        // this guard skips it then.
        if (spriteRenderer != null && spriteRenderer.material != null && isEnable)
        {
            UpdateShaderProperties();
        }
    }

    void Update()
    {
    }

    // Unity frees no material copy with its object: the Instantiate copy and the one that reading
    // spriteRenderer.material made in Start are destroyed here.
    void OnDestroy()
    {
        if (target != null)
        {
            Destroy(target);
        }
        if (origin != null)
        {
            Destroy(origin);
        }
    }
}
