/*
 * Plays the baby scene through the host loop. The constructor builds the scissors, vein,
 * magnifier, bandage and panels and wires them to one another. The first test cuts the vein with
 * three scissors and opens the mini game through the magnifier. The second starts with the mini
 * game already done, runs bandage, oxygen, injection and cotton in turn, then dresses the baby and
 * leaves the scene. Each tool reacts only after the step before it has shown it, so the steps and
 * waits must stay in this order.
 */
using UnityEngine;
using Xunit;

public class BabyTests : Stage
{
    readonly BabySceneScript main;
    readonly GameObject stars, cuttingEffect, magnifier;
    readonly SizzerDrag[] scissors = new SizzerDrag[3];

    /// <summary>
    /// Every tool gets the same four components before the listed scripts, so a script finds its
    /// ScaleTo, BoxCollider, AudioSource and Animator on its own object.
    /// </summary>
    static GameObject Tool(string name, float x, float y, params System.Type[] script)
    {
        GameObject tool = At(Obj(name, null, true, typeof(ScaleTo), typeof(BoxCollider), typeof(AudioSource), typeof(Animator)), x, y);
        foreach (System.Type type in script) tool.AddComponent(type);
        return tool;
    }

    public BabyTests()
    {
        stars = Obj("Stars", null, false);
        main = Obj("BabyScene").AddComponent<BabySceneScript>();
        (main.StarParticles, main.Baby1, main.Baby2, main.baby, main.PopUp) = (stars, Obj("Baby1", null, false), Obj("Baby2", null, false), Obj("Baby"), Obj("PopUp", null, false));
        (main.PanelNip, main.PanelSuit, main.next, main.NextAfterNip) = (Obj("PanelNip", null, false), Obj("PanelSuit", null, false), Obj("Next", null, false), Obj("NextAfterNip", null, false));
        main.BabySuit = Children("BabySuit", 10);
        main.Vein = Point("Vein", 0f, 0.5f, true);
        cuttingEffect = Point("CuttingEffect", 0f, 0.5f);
        magnifier = Tool("Magnifier", 4f, -3.44f, typeof(CuttingEffectClick));
        magnifier.SetActive(false);
        (magnifier.GetComponent<CuttingEffectClick>().OnClickEffect, magnifier.GetComponent<CuttingEffectClick>().WoundPointer) = (cuttingEffect, Obj("WoundPointer", null, false));
        for (int i = 0; i < 3; i++)
        {
            GameObject tool = Tool("Sizzer" + i, -2f + 2f * i, -3.5f, typeof(SizzerDrag));
            Obj("Closed", tool);
            Obj("Open", tool, false);
            scissors[i] = tool.GetComponent<SizzerDrag>();
        }
        // All three scissors share the stars, vein, effect and magnifier, and scissors 2 is the
        // cutting one. Xpos is each one's own start x, which is -2 + 2i, giving -2, 0 and 2. Ypos
        // is -3.5. A missed drop returns the scissors to this point.
        foreach (SizzerDrag s in scissors)
        {
            (s.StarParticles, s.pointer, s.Vein, s.CuttinSizzer, s.CuttingEffect, s.WoundMagnifier) = (stars, Obj("Pointer", null, false), main.Vein, scissors[2].gameObject, cuttingEffect, magnifier);
            (s.S1, s.S2, s.Xpos, s.Ypos, s.TXpos, s.TYpos) = (scissors[0].gameObject, scissors[1].gameObject, s.transform.position.x, -3.5f, 0f, 0.6f);
        }
        // The third scissors starts inert, with its pulse, collider and animation off until two
        // cuts are made.
        scissors[2].GetComponent<ScaleTo>().enabled = scissors[2].GetComponent<BoxCollider>().enabled = scissors[2].GetComponent<Animator>().enabled = false;
        (main.Sizzer1, main.Sizzer2, main.Sizzer3) = (scissors[0].gameObject, scissors[1].gameObject, scissors[2].gameObject);
        main.Bandage = Tool("Bandage", -5f, -3.63f, typeof(Bandage));
        main.Bandage.SetActive(false);
    }

    [Fact]
    public void ThreeScissorsCutTheVeinAndTheMagnifierOpensTheMiniGame()
    {
        // With Character 1 the first frame shows Baby2, not Baby1, and asks for one cross
        // promotion.
        Game.Character = 1;
        Host.Frame();
        Assert.True(main.Baby2.activeSelf);
        Assert.False(main.Baby1.activeSelf);
        Assert.Equal(1, AdsCalling.Instance.CrossPromotions);

        // A drop away from the vein leaves the count alone and sends the scissors back to (-2,
        // -3.5).
        Drag(scissors[0].gameObject, new Vector3(3f, 3f));
        Near(-2f, -3.5f, scissors[0].gameObject);
        Drag(scissors[0].gameObject, main.Vein);
        Assert.False(scissors[2].GetComponent<BoxCollider>().enabled);
        Drag(scissors[1].gameObject, main.Vein);
        Assert.Equal(2, Game.SizzerCount);
        Assert.True(scissors[2].GetComponent<BoxCollider>().enabled && scissors[2].GetComponent<ScaleTo>().enabled);
        Drag(scissors[2].gameObject, main.Vein);
        Assert.Equal(3, Game.SizzerCount);
        Assert.True(scissors[2].GetComponent<Animator>().enabled);
        // Run(3.1f) is 155 frames. By then the cut count is back to 0, all scissors are hidden,
        // and the cutting effect and magnifier are shown.
        Host.Run(3.1f);
        Assert.Equal(0, Game.SizzerCount);
        Assert.All(scissors, s => Assert.False(s.gameObject.activeSelf));
        Assert.True(cuttingEffect.activeSelf && magnifier.activeSelf);

        Host.Run(1.1f);
        Near(0.087f, magnifier.transform.position.x);
        // The scene change comes between 1.9 and 2.1 seconds after the drop. It is still 0 after
        // 95 frames and 8 after 10 more, with the magnifier grown to scale 2.
        Drag(magnifier, cuttingEffect);
        Host.Run(1.9f);
        Assert.Equal(0, ActiveScene);
        Host.Run(0.2f);
        Near(2f, magnifier.transform.localScale.x);
        Assert.Equal(8, ActiveScene);
    }

    [Fact]
    public void BackFromTheMiniGameTheBabyIsBandagedTreatedAndDressed()
    {
        // Starting with the mini game marked done, the first frame hides the scissors and vein,
        // shows the bandage and clears the flag again.
        Game.MiniGameComp = true;
        Bandage bandage = main.Bandage.GetComponent<Bandage>();
        (bandage.StarParticles, bandage.BandagePointer, bandage.Cylinder) = (stars, Point("BandagePointer", 0f, -0.59f), Tool("Cylinder", -5f, 0f, typeof(OXigenScript)));
        bandage.Cylinder.SetActive(false);
        OXigenScript oxygen = bandage.Cylinder.GetComponent<OXigenScript>();
        (oxygen.StarParticles, oxygen.OxygenMask, oxygen.OxygenCylender, oxygen.InjectionBottel) = (stars, Obj("OxygenMask"), bandage.Cylinder, Obj("Bottle", null, false));
        oxygen.Injection = Tool("Injection", -5f, -2.6f, typeof(InjectionScript));
        oxygen.Injection.SetActive(false);
        for (int i = 0; i < 3; i++) Obj("Part" + i, oxygen.Injection);
        InjectionScript injection = oxygen.Injection.GetComponent<InjectionScript>();
        (injection.StarParticles, injection.InjectionDot, injection.Cotton) = (stars, Point("Dot", 0f, 1.5f), Tool("Cotton", -5f, -3.45f, typeof(CottonDrag)));
        injection.Cotton.SetActive(false);
        CottonDrag cotton = injection.Cotton.GetComponent<CottonDrag>();
        (cotton.StarParticles, cotton.SuitPanel, cotton.Tray, cotton.Pbar, cotton.pointer) = (stars, main.PanelSuit, Obj("Tray"), Obj("Pbar", null, false), Obj("CottonPointer", null, false));
        Obj("Fill", cotton.Pbar).transform.localScale = new Vector3(1, 0, 1);
        cotton.DustEffect = Point("Dust", 0f, 1f, true);
        cotton.DustEffect.AddComponent<tk2dSprite>();
        Host.Frame();
        Assert.False(main.Sizzer1.activeSelf || main.Sizzer3.activeSelf || main.Vein.activeSelf);
        Assert.True(main.Bandage.activeSelf);
        Assert.False(Game.MiniGameComp);
        Host.Run(0.6f);

        // The bandage snaps to its pointer at (0, -0.59) and brings out the cylinder.
        Drag(main.Bandage, bandage.BandagePointer);
        Near(0f, -0.59f, main.Bandage);
        Assert.True(bandage.Cylinder.activeSelf);
        Host.Run(0.6f);
        // After the cylinder is pressed, the injection and bottle appear between 3.9 and 4.6
        // seconds later.
        Down(bandage.Cylinder);
        Host.Run(3.9f);
        Assert.False(oxygen.Injection.activeSelf);
        Host.Run(0.7f);
        Assert.True(oxygen.Injection.activeSelf && oxygen.InjectionBottel.activeSelf);

        Drag(oxygen.Injection, injection.InjectionDot);
        Host.Run(2.2f);
        Assert.True(injection.Cotton.activeSelf);
        Down(injection.Cotton);
        Input.mousePosition = cotton.DustEffect.transform.position;
        // Each call is one rub with the mouse held on the dust. The loop stops once the progress
        // bar hides, and 300 bounds it.
        for (int i = 0; i < 300 && cotton.Pbar.activeSelf; i++) injection.Cotton.SendMessage("OnMouseDrag");
        Host.Run(0.6f);
        Assert.False(injection.Cotton.activeSelf);
        Assert.True(main.PanelSuit.activeSelf);

        // Suit3 records baby 3 and leaves only child 3 of the first five suit children on.
        main.Suit3();
        Assert.Equal(3, Game.BabyNo);
        for (int i = 0; i < 5; i++) Assert.Equal(i == 3, Child(main.BabySuit, i).activeSelf);
        Assert.True(main.next.activeSelf);
        Assert.False(main.Bandage.activeSelf);
        main.NextButton();
        Assert.True(main.PanelNip.activeSelf);
        Assert.False(main.PanelSuit.activeSelf);
        // Nip2 then Nip5 leaves only child 9 on among children 5 to 9, so the later choice
        // replaces the earlier one.
        main.Nip2();
        main.Nip5();
        for (int i = 5; i < 10; i++) Assert.Equal(i == 9, Child(main.BabySuit, i).activeSelf);
        Assert.True(main.NextAfterNip.activeSelf);

        // Escape closes the exit popup. The after-nip button goes to scene 9, and yes goes to
        // scene 2.
        main.BackButton();
        Assert.True(main.PopUp.activeSelf);
        PressEscape();
        Assert.False(main.PopUp.activeSelf);
        main.NextAfterNipFunc();
        Assert.Equal(9, ActiveScene);
        main.onYesClick();
        Assert.Equal(2, ActiveScene);
    }
}
