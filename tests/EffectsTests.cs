/*
 * Checks the looping effect scripts frame by frame, and that one music controller outlives scene
 * loads. The first test builds one object per effect and samples scales, angles and alphas at
 * chosen frame counts. The second makes a second music object after a load and expects only the
 * first to remain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EffectsTests : Stage
{
    [Fact]
    public void EffectsPulseRockFillBlinkFadeAndFly()
    {
        ScaleTo pulse = Obj("Pulse", null, true, typeof(ScaleTo)).GetComponent<ScaleTo>();
        pulse.ScaleDown = 0.9f;
        pulse.ScaleUp = 1f;
        pulse.Speed = 0.01f;
        GameObject updown = Obj("UpDown", null, true, typeof(ScaleUpdown));
        GameObject rocking = Obj("Rocking", null, true, typeof(ItweenEffect));
        GameObject loading = Obj("Loading", null, true, typeof(LoadingScript));
        GameObject bar = Obj("Bar", loading);
        bar.transform.localScale = new Vector3(0, 1, 1);
        tk2dSprite blink = Obj("Blink", null, true, typeof(tk2dSprite), typeof(FadeinOut)).GetComponent<tk2dSprite>();
        blink.color = new Color(1, 1, 1, 0);
        tk2dSprite fade = Obj("Fade", null, true, typeof(tk2dSprite), typeof(FadeOut)).GetComponent<tk2dSprite>();
        fade.color = new Color(1, 1, 1, 0.3f);
        GameObject fire = Obj("Fire", null, true, typeof(moveForward));
        fire.GetComponent<moveForward>().time = 1f;

        float pulseLow = 1, pulseHigh = 0, blinkLow = 1, blinkHigh = 0;
        // Runs up to frame n; tweens begin the frame after they are made.
        int frame = 0;
        // frame counts the frames already run, so RunTo(26) after RunTo(1) runs 25 more.
        void RunTo(int n)
        {
            for (; frame < n; frame++)
            {
                Host.Frame();
                pulseLow = System.Math.Min(pulseLow, pulse.transform.localScale.x);
                // The high is taken only after the pulse has nearly reached 0.9, so the starting
                // scale of 1 does not count as the upswing.
                if (pulseLow < 0.905f) pulseHigh = System.Math.Max(pulseHigh, pulse.transform.localScale.x);
                blinkLow = System.Math.Min(blinkLow, blink.color.a);
                blinkHigh = System.Math.Max(blinkHigh, blink.color.a);
            }
        }

        RunTo(1);
        Near(0.95f, fade.color.a);
        RunTo(26);
        Near(0.9f, pulseLow);
        Near(1f, pulseHigh);
        Near(0.8f, updown.transform.localScale.x);
        Near(0.8f, updown.transform.localScale.y);
        RunTo(36);
        // The rocking reaches -3 degrees at frame 36, 3 at frame 71 and -3 at frame 106, so the
        // swings are 35 frames, or 0.7 s, apart.
        Near(-3f, rocking.transform.eulerAngles.z);
        Assert.True(blinkHigh > 0.95f);
        RunTo(51);
        Near(1f, updown.transform.localScale.x);
        // Find returns null once the fire is gone, yet its transform still holds the last y it
        // reached.
        Near(6.25f, fire.transform.position.y);
        Assert.Null(GameObject.Find("Fire"));
        RunTo(71);
        Near(3f, rocking.transform.eulerAngles.z);
        Assert.True(blinkLow < 0.03f);
        // Cleared so that the next check needs a fresh peak of the blink.
        blinkHigh = 0;
        RunTo(106);
        Near(-3f, rocking.transform.eulerAngles.z);
        Assert.True(blinkHigh > 0.95f);
        RunTo(150);
        Assert.True(loading.activeSelf);
        // Loading stays up through frame 150, which is three seconds, and at frame 151 its bar is
        // full and it hides.
        RunTo(151);
        Near(1f, bar.transform.localScale.x);
        Assert.False(loading.activeSelf);
    }

    [Fact]
    public void OneMusicControllerOutlivesSceneLoads()
    {
        GameObject first = Obj("Music", null, true, typeof(MusicControllar));
        Host.Frame();
        SceneManager.LoadScene(2);
        Assert.Same(first, GameObject.Find("Music"));
        Obj("Music", null, true, typeof(MusicControllar));
        Host.Frame();
        Assert.Single(Object.FindObjectsOfType<MusicControllar>());
        Assert.Same(first, GameObject.Find("Music"));
    }
}
