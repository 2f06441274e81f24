/*
 * Tests the animation helpers against scripted animators, materials and the captured log. Each
 * test builds components with Make, advances frames with Host.RunFrame or RunFrames, and then
 * asserts. Controller and AnimatorOn supply the animators. The tests cover lookup by key, lending
 * a controller while enabled, idle and active cycling, replaying a text state, a speed curve, a
 * progress bar fill and a per-sprite dissolve material.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Scene;

public class AnimationTests : SceneTest
{
    /// <summary>
    /// Builds a controller with one clip per given state name, each clip named after its state and
    /// of length 1. Two controllers may carry the same state name, as the replacer test gives both
    /// a def clip.
    /// </summary>
    static RuntimeAnimatorController Controller(params string[] states)
    {
        return new RuntimeAnimatorController
        {
            animationClips = states.Select(s => new AnimationClip { name = s, length = 1 }).ToArray(),
        };
    }

    static Animator AnimatorOn(RuntimeAnimatorController controller)
    {
        return Make<Animator>(a => a.runtimeAnimatorController = controller);
    }

    [Fact]
    public void AnimationManagerFindsControllersByKey()
    {
        RuntimeAnimatorController idle = Controller("idle"), run = Controller("run");
        Make<AnimationManager>(m => m.cfgs = new[]
        {
            new AnimationCfg { key = "idle", animator = idle },
            new AnimationCfg { key = "run", animator = run },
        });
        // One frame lets the manager start, so GetInst and its key table are ready before the
        // lookups.
        Host.RunFrame();

        Assert.Same(run, AnimationManager.GetInst().GetAnimator("run"));
        // A key missing from cfgs must give null rather than throw.
        Assert.Null(AnimationManager.GetInst().GetAnimator("walk"));
    }

    [Fact]
    public void AnimationManagerMapsALargeTableWithTheLaterDuplicateWinning()
    {
        RuntimeAnimatorController first = Controller("a"), later = Controller("b");
        // Keys k0 to k999 all map to first, and k7 is then appended a second time with later.
        AnimationCfg[] cfgs = Enumerable.Range(0, 1000).Select(i => new AnimationCfg { key = "k" + i, animator = first }).ToArray();
        Make<AnimationManager>(m => m.cfgs = cfgs.Append(new AnimationCfg { key = "k7", animator = later }).ToArray());
        Host.RunFrame();

        // The appended k7 entry must win over the earlier one, and the table must still hold k999.
        // k1000, one past the range, must be absent.
        Assert.Same(later, AnimationManager.GetInst().GetAnimator("k7"));
        Assert.Same(first, AnimationManager.GetInst().GetAnimator("k999"));
        Assert.Null(AnimationManager.GetInst().GetAnimator("k1000"));
    }

    [Fact]
    public void AnimatorReplacerLendsItsControllerWhileEnabled()
    {
        RuntimeAnimatorController mine = Controller("def"), lent = Controller("def");
        Animator target = AnimatorOn(mine), source = AnimatorOn(lent);
        AnimatorReplacer replacer = Make<AnimatorReplacer>(r => (r.target, r.animator) = (target, source));
        // While the replacer is enabled, the target runs the source's controller in place of its
        // own.
        Host.RunFrame();
        Assert.Same(lent, target.runtimeAnimatorController);

        // Deactivating must put back the target's own controller at once, with no frame in
        // between, and reactivating must lend the source's controller again.
        replacer.gameObject.SetActive(false);
        Assert.Same(mine, target.runtimeAnimatorController);
        replacer.gameObject.SetActive(true);
        Assert.Same(lent, target.runtimeAnimatorController);
    }

    [Fact]
    public void StateControllersAlternateIdleAndActive()
    {
        Animator first = AnimatorOn(Controller("def", "active"));
        Animator second = AnimatorOn(Controller("def", "active"));
        // minTime and maxTime are both 1, so the wait before the first switch has only one
        // possible length and the loop below knows when it is due.
        Make<AnimationStateController>(c => (c.animator, c.minTime, c.maxTime) = (first, 1, 1));
        Make<AnimationStateControllerV2>(c => (c.animator, c.minTime, c.maxTime) = (second, 1, 1));
        Host.RunFrame();
        Assert.False(first.GetBool("change"));

        // The flag must stay false on every frame while Time.time is below 1. On the frame after
        // the wait, first has change set and second has moved to its active state.
        while (Time.time < 1)
        {
            Assert.False(first.GetBool("change"));
            Host.RunFrame();
        }
        Host.RunFrame();
        Assert.True(first.GetBool("change"));
        Assert.True(second.GetCurrentAnimatorStateInfo(0).IsName("active"));
        RunFrames(5);
        Assert.True(first.GetBool("change")); // the looping def state past one pass does not end the cycle
        first.Play("active"); // the controller's transition on "change", which the stand-in has not

        // Fifty-five more frames must end the active phase: first clears change, second is back in
        // def, and neither controller may have logged a missing state.
        RunFrames(55);
        Assert.False(first.GetBool("change"));
        Assert.True(second.GetCurrentAnimatorStateInfo(0).IsName("def"));
        Assert.DoesNotContain("not found", log.ToString());
    }

    [Fact]
    public void AStateControllerWithoutItsStatesLogsAnError()
    {
        // The controller has only def, so the missing active state must be reported during the
        // first frame.
        Animator animator = AnimatorOn(Controller("def"));
        Make<AnimationStateController>(c => c.animator = animator);
        Host.RunFrame();

        Assert.Contains("One or both states are not found in the Animator Controller!", log.ToString());
    }

    [Fact]
    public void TextDisplayReplaysItsTextEveryFrame()
    {
        Animator animator = AnimatorOn(Controller("idle", "Text_display"));
        Make<TextDisplay>(t => (t.animator, t.replay) = (animator, true));
        // After ten frames the state must be Text_display with normalized time equal to one
        // frame's delta, to four decimals. That shows it was restarted on the latest frame rather
        // than left running.
        RunFrames(10);

        AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
        Assert.True(state.IsName("Text_display"));
        Assert.Equal(Time.deltaTime, state.normalizedTime, 4);
    }

    [Fact]
    public void SpeedCurveFallsFromOneToZero()
    {
        AnimationCurveTool tool = Make<AnimationCurveTool>();
        Host.RunFrame();

        // The curve must have exactly three keys, (0,1), (0.5,0.5) and (1,0): a straight fall from
        // one to zero through a midpoint key.
        Assert.Equal(new[] { (0f, 1f), (0.5f, 0.5f), (1f, 0f) }, tool.speedCurve.keys.Select(k => (k.time, k.value)));
    }

    [Fact]
    public void ProgressBarFillsToTheRoundedUpShare()
    {
        CustomProgressbar bar = Make<CustomProgressbar>(b =>
        {
            b.barPos = b.transform;
            b.txtCurrent = Make<TextMeshProUGUI>(t => t.text = "37");
            b.txtMax = Make<TextMeshProUGUI>(t => t.text = "120");
        });
        // Giving offsetMax a nonzero value lets the test see that the bar resets it.
        bar.barPos.offsetMax = new Vector2(5, 5);
        Host.RunFrame();

        // 37 over 120 is about 0.3083, which rounds up to two decimals as 0.31. That value must
        // become anchorMax.x, with offsetMax reset to zero.
        Assert.Equal(new Vector2(0.31f, 1), bar.barPos.anchorMax);
        Assert.Equal(new Vector2(0, 0), bar.barPos.offsetMax);
    }

    [Fact]
    public void DissolveGivesTheSpriteItsOwnMaterial()
    {
        Material asset = new Material(Shader.Find("Sprite Shaders Ultimate/2D Lit URP SSU"));
        FullAlphaDissolveSpriteShaderController dissolve = Make<FullAlphaDissolveSpriteShaderController>(d => d.shaderMaterial = asset);
        Host.RunFrame();

        Material own = dissolve.GetComponent<SpriteRenderer>().material;
        // The sprite must get its own copy of the asset, set up with the noise scale, width, fade
        // and color checked below.
        Assert.NotSame(asset, own);
        Assert.Equal(new Vector2(0.1f, 0.1f), own.GetVector("_FullAlphaDissolveNoiseScale"));
        Assert.Equal((0.5f, 0.5f), (own.GetFloat("_FullAlphaDissolveWidth"), own.GetFloat("_FullAlphaDissolveFade")));
        Assert.Equal(Color.white, own.GetColor("_Color"));

        // The fade changes only the copy; the shared asset still reads 0.
        dissolve.SetDissolveFade(0.2f);
        Assert.Equal(0.2f, own.GetFloat("_FullAlphaDissolveFade"));
        Assert.Equal(0f, asset.GetFloat("_FullAlphaDissolveFade"));
    }

    [Fact]
    public void DissolveWithoutAMaterialLogsAndKeepsTheSprites()
    {
        // No shaderMaterial is set here. The error naming that field must be logged, and the
        // sprite's existing material must stay in place.
        Material sprite = new Material(Shader.Find("Sprites/Default"));
        FullAlphaDissolveSpriteShaderController dissolve = Make<FullAlphaDissolveSpriteShaderController>(
            d => d.GetComponent<SpriteRenderer>().material = sprite);
        Host.RunFrame();

        Assert.Contains("shaderMaterial", log.ToString());
        Assert.Same(sprite, dissolve.GetComponent<SpriteRenderer>().material);
    }
}
