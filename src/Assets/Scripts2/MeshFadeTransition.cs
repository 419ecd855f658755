/*
 * Cross-fades two groups of mesh renderers over transitionDuration. fadeOutObjects go from alpha 1
 * to 0 while fadeInObjects go from 0 to 1, and then onFadeComplete fires. Awake switches both
 * groups' materials to alpha blending, records their alphas, and hides the fade-in GameObjects at
 * alpha 0. StartTransition runs the fade coroutine, also on enable when playOnEnable is set, and
 * ResetTransition restores the pre-fade state. renderer.materials yields per-renderer material
 * instances, so shared assets stay untouched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MeshFadeTransition : MonoBehaviour
{
    [Header("Objects to Fade Out")]
    public List<MeshRenderer> fadeOutObjects = new List<MeshRenderer>();

    [Header("Objects to Fade In")]
    public List<MeshRenderer> fadeInObjects = new List<MeshRenderer>();

    [Header("Transition Settings")]
    public float transitionDuration = 2f;

    [Header("Auto Start")]
    public bool playOnEnable = false;

    [Header("Events")]
    public UnityEvent onFadeComplete;

    private Coroutine transitionRoutine;

    /// <summary>
    /// Per-material alpha captured in Awake, keyed by renderer and indexed like renderer.materials.
    /// </summary>
    private Dictionary<Renderer, float[]> originalAlphas = new Dictionary<Renderer, float[]>();

    /// <summary>
    /// Unity runs Awake before OnEnable, so setup is finished before a playOnEnable transition
    /// starts.
    /// </summary>
    private void Awake()
    {
        SetupFadeInObjects();
        StoreFadeOutAlphas();
    }

    private void OnEnable()
    {
        if (playOnEnable)
        {
            StartTransition();
        }
    }

    private void SetupFadeInObjects()
    {
        foreach (MeshRenderer renderer in fadeInObjects)
        {
            if (renderer == null) continue;

            Material[] materials = renderer.materials;
            float[] alphas = new float[materials.Length];

            for (int i = 0; i < materials.Length; i++)
            {
                MakeMaterialTransparent(materials[i]);

                // The alpha is recorded before zeroing, so the stored value is the material's
                // alpha as authored.
                alphas[i] = materials[i].color.a;
                SetAlpha(materials[i], 0f);
            }

            originalAlphas[renderer] = alphas;

            // Keep new objects disabled until the transition starts.
            renderer.gameObject.SetActive(false);
        }
    }

    private void StoreFadeOutAlphas()
    {
        foreach (MeshRenderer renderer in fadeOutObjects)
        {
            if (renderer == null) continue;

            Material[] materials = renderer.materials;
            float[] alphas = new float[materials.Length];

            for (int i = 0; i < materials.Length; i++)
            {
                MakeMaterialTransparent(materials[i]);
                alphas[i] = materials[i].color.a;
            }

            originalAlphas[renderer] = alphas;
        }
    }

    /// <summary>
    /// Stopping the running coroutine first makes a second call restart the fade from the
    /// beginning, instead of running two fades on the same materials.
    /// </summary>
    public void StartTransition()
    {
        if (transitionRoutine != null)
        {
            StopCoroutine(transitionRoutine);
        }

        transitionRoutine = StartCoroutine(FadeTransition());
    }

    private IEnumerator FadeTransition()
    {
        // Prepare new objects before transition
        foreach (MeshRenderer renderer in fadeInObjects)
        {
            if (renderer == null) continue;

            // Enable the object before transition so the new car/target can appear.
            renderer.gameObject.SetActive(true);

            renderer.enabled = true;

            foreach (Material material in renderer.materials)
            {
                MakeMaterialTransparent(material);
                SetAlpha(material, 0f);
            }
        }

        // Make sure old objects are visible before transition
        foreach (MeshRenderer renderer in fadeOutObjects)
        {
            if (renderer == null) continue;

            foreach (Material material in renderer.materials)
            {
                MakeMaterialTransparent(material);
            }
        }

        // Both fades use fixed end points of 0 and 1, not the alphas stored in Awake. Halfway
        // through a 2-second transition (timer 1.0), every fade-out material and every fade-in
        // material has alpha 0.5.
        float timer = 0f;

        while (timer < transitionDuration)
        {
            timer += Time.deltaTime;
            float percent = Mathf.Clamp01(timer / transitionDuration);

            // Fade Out: from 1 to target 0
            foreach (MeshRenderer renderer in fadeOutObjects)
            {
                if (renderer == null) continue;

                foreach (Material material in renderer.materials)
                {
                    SetAlpha(material, Mathf.Lerp(1f, 0f, percent));
                }
            }

            // Fade In: from 0 to target 1
            foreach (MeshRenderer renderer in fadeInObjects)
            {
                if (renderer == null) continue;

                foreach (Material material in renderer.materials)
                {
                    SetAlpha(material, Mathf.Lerp(0f, 1f, percent));
                }
            }

            yield return null;
        }

        // Fully hide old objects after transition
        foreach (MeshRenderer renderer in fadeOutObjects)
        {
            if (renderer == null) continue;

            // Fade-out objects are hidden by disabling only the renderer. Their GameObjects stay
            // active, and ResetTransition turns the renderer back on.
            renderer.enabled = false;
        }

        // Keep new objects fully visible after transition
        foreach (MeshRenderer renderer in fadeInObjects)
        {
            if (renderer == null) continue;

            foreach (Material material in renderer.materials)
            {
                // The explicit final alpha of 1 also covers a transitionDuration of zero or less,
                // when the loop never runs.
                SetAlpha(material, 1f);
            }
        }

        // onFadeComplete fires once per completed fade. A fade stopped by StartTransition or
        // ResetTransition never reaches it.
        onFadeComplete.Invoke();
    }

    /// <summary>
    /// Switches a material to alpha blending so that alpha changes become visible. It sets
    /// source-alpha over one-minus-source-alpha blending, turns off depth writes, enables the
    /// alpha-blend keyword and uses render queue 3000, which is in the transparent range.
    /// </summary>
    private void MakeMaterialTransparent(Material material)
    {
        material.SetFloat("_Mode", 2);

        material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        material.SetInt("_ZWrite", 0);

        material.DisableKeyword("_ALPHATEST_ON");
        material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        material.EnableKeyword("_ALPHABLEND_ON");

        material.renderQueue = 3000;
    }

    /// <summary>
    /// Only the alpha of material.color changes; the RGB channels are written back unchanged.
    /// </summary>
    private void SetAlpha(Material material, float alpha)
    {
        Color color = material.color;
        color.a = alpha;
        material.color = color;
    }

    /// <summary>
    /// Puts both groups back to their pre-fade state: fade-out at alpha 1 with renderers on, and
    /// fade-in at alpha 0 with GameObjects inactive. onFadeComplete is not raised.
    /// </summary>
    public void ResetTransition()
    {
        if (transitionRoutine != null)
        {
            StopCoroutine(transitionRoutine);
        }

        foreach (MeshRenderer renderer in fadeOutObjects)
        {
            if (renderer == null) continue;

            renderer.enabled = true;

            foreach (Material material in renderer.materials)
            {
                SetAlpha(material, 1f);
            }
        }

        foreach (MeshRenderer renderer in fadeInObjects)
        {
            if (renderer == null) continue;

            foreach (Material material in renderer.materials)
            {
                SetAlpha(material, 0f);
            }

            // Disable new object again when reset.
            renderer.gameObject.SetActive(false);
        }
    }
}
