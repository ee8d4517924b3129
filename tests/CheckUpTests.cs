/*
 * Plays the check-up scene end to end. The constructor builds a tray of tools, each with its own
 * script, links every tool to the Tools button of the tool after it, and gives the scene its
 * tools, screens and bars. The theory runs the tools in their fixed order: injection, thermometer,
 * stethoscope, oxygen mask, ECG points, tube, spray and tissue. It checks that each finished tool
 * sets the flag for the next one, and which level the finish unlocks for each character. The
 * second test presses every button out of turn, then leaves through the popup.
 */
using System;
using UnityEngine;
using Xunit;

public class CheckUpTests : Stage
{
    readonly CheckUpMain main;
    readonly GameObject tray, stars, tubeEffect;

    // A tool with its own script, at its place on the tray.
    static T Tool<T>(string name, float x, int children = 0) where T : MonoBehaviour, new()
    {
        // Every tool sits on the tray row at y = -2.7 with a pulse, collider and sound, plus
        // children named by index, such as Injection0 to Injection2.
        GameObject tool = At(Obj(name, null, false, typeof(ScaleTo), typeof(BoxCollider), typeof(AudioSource)), x, -2.7f);
        for (int i = 0; i < children; i++) Obj(name + i, tool);
        return tool.AddComponent<T>();
    }

    public CheckUpTests()
    {
        tray = Obj("Tray");
        stars = Obj("Stars", null, false);
        tubeEffect = Point("TubeEffect", -1f, -0.4f, true);
        tubeEffect.AddComponent<tk2dSprite>();
        main = Obj("CheckUpMain").AddComponent<CheckUpMain>();
        main.Tray = tray;
        main.ToolsScroller = Obj("Scroller");
        main.Character = Children("Character", 2);
        main.PopUp = Obj("PopUp", null, false);
        main.Tools = Children("Tools", 8, typeof(Animator));
        // All eight tool buttons are made active. The tests read their Animators to see which
        // button is offered next.
        for (int i = 0; i < 8; i++) Child(main.Tools, i).SetActive(true);

        // The injection returns to Xpoint, Ypoint, which is (-4, -2.7), its own tray place. Tools
        // child 1 is the button it lights when done. The tools after it are linked the same way to
        // children 2 to 7.
        InjectionScript injection = Tool<InjectionScript>("Injection", -4f, 3);
        (injection.StarParticles, injection.Tray, injection.Thermameter, injection.Xpoint, injection.Ypoint) = (stars, tray, Child(main.Tools, 1), -4f, -2.7f);
        injection.InjectionDot = Point("InjectionDot", 0f, 0.5f);
        main.Injection = injection.gameObject;
        main.Injection.SetActive(true);

        ThermaMeterScript therma = Tool<ThermaMeterScript>("Thermameter", -4f);
        (therma.StarParticles, therma.Tray, therma.Stetho, therma.ThermaMeterPoint) = (stars, tray, Child(main.Tools, 2), Point("ThermaPoint", 0f, 1.5f));
        // The scene and the thermometer share one bar, whose fill starts at height 0.
        therma.ThermoBar = main.ThermoBar = Obj("ThermoBar", null, false);
        Obj("Fill", main.ThermoBar).transform.localScale = new Vector3(1, 0, 1);
        main.Thermameter = therma.gameObject;

        StethoScript stetho = Tool<StethoScript>("Stetho", -4f);
        (stetho.StarParticles, stetho.Tray, stetho.Mask, stetho.StethoPoint) = (stars, tray, Child(main.Tools, 3), Point("StethoPoint", 0f, -0.6f));
        stetho.StethoMachine = main.StethoMachine = Obj("StethoMachine", null, false);
        Obj("Beat", main.StethoMachine);
        main.Stetho = stetho.gameObject;

        DragMask mask = Tool<DragMask>("OxiMask", -1.73f);
        (mask.StarParticle, mask.Tray, mask.ECG, mask.Scroller) = (stars, tray, Child(main.Tools, 4), main.ToolsScroller);
        mask.Pointer = Point("MaskPointer", 0.05f, 1.9f);
        mask.MaskCollider = Obj("MaskCollider", mask.gameObject, true, typeof(BoxCollider));
        mask.EyeBlinking = Obj("Eyes", null, true, typeof(Animator), typeof(MeshRenderer));
        main.OxiMask = mask.gameObject;
        main.OxiCelender = Obj("Cylinder", null, false);

        main.Screen = Obj("Screen", null, false);
        main.EcgScreen = Obj("EcgScreen", null, false);
        GameObject current = Obj("Current", null, false), ecgMask = Obj("EcgMask", null, false);
        // The two ECG points share the screen, mask, current and cream button, and each holds the
        // other. The test drops both and expects a point count of 2.
        PointsEcgDrag point1 = Tool<PointsEcgDrag>("EcgPoint1", -4f);
        PointEcgDrag2 point2 = Tool<PointEcgDrag2>("EcgPoint2", -4f);
        (point1.StarParticles, point1.Tray, point1.Screen, point1.EcgScreen, point1.mask, point1.Current, point1.OilCream, point1.Point2, point1.CollisionPoint) =
            (stars, tray, main.Screen, main.EcgScreen, ecgMask, current, Child(main.Tools, 5), point2.gameObject, Point("Collision1", -0.28f, -0.36f));
        (point2.StarParticles, point2.Tray, point2.screen, point2.EcgScreen, point2.mask, point2.Current, point2.OilCream, point2.Point, point2.CollisionPoint) =
            (stars, tray, main.Screen, main.EcgScreen, ecgMask, current, Child(main.Tools, 5), point1.gameObject, Point("Collision2", 0.33f, -0.36f));
        (main.EcgPoint1, main.EcgPoint2) = (point1.gameObject, point2.gameObject);

        TubeScript tube = Tool<TubeScript>("Tube", -4f);
        (tube.StarParticles, tube.Tray, tube.Spray, tube.TubePointer, tube.TubePoint) = (stars, tray, Child(main.Tools, 6), Obj("TubePointer", null, false), Point("TubePoint", -0.4f, -0.5f));
        main.Tube = tube.gameObject;

        SprayDrag spray = Tool<SprayDrag>("Spray", -4f, 1);
        (spray.StarParticles, spray.Tray, spray.Tissue, spray.Scroller, spray.TubeEffect) = (stars, tray, Child(main.Tools, 7), main.ToolsScroller, tubeEffect);
        main.Spray = spray.gameObject;

        TissueCheckUpDrag tissue = Tool<TissueCheckUpDrag>("Tissue", -4f, 2);
        (tissue.Tray, tissue.TubeEffect, tissue.NextButton, tissue.BaloonParticles) = (tray, tubeEffect, Obj("Next", null, false), Obj("Balloons", null, false));
        tissue.Pbar = Obj("Pbar", null, false);
        Obj("Fill", tissue.Pbar).transform.localScale = new Vector3(1, 0, 1);
        main.Tissue = tissue.gameObject;
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 7)]
    public void TheToolsWorkInTheirOrderAndUnlockTheNextLevel(int character, int level)
    {
        // Character picks which of the two Character children the first frame shows.
        Game.Character = character;
        Host.Frame();
        Assert.True(Child(main.Character, character).activeSelf);
        Assert.False(Child(main.Character, 1 - character).activeSelf);

        main.InjectionFunc();
        Host.Run(0.6f);
        // Dropped far from its dot, the injection goes back to (-4, -2.7). Only the drop on
        // InjectionDot turns its sound on.
        Drag(main.Injection, Point("Away", 3f, 3f));
        Near(-4f, -2.7f, main.Injection);
        Drag(main.Injection, main.Injection.GetComponent<InjectionScript>().InjectionDot);
        Assert.True(main.Injection.GetComponent<AudioSource>().enabled);
        // ThermaMeter turns true between 1.6 and 2.7 seconds after the drop. The stars are already
        // shown at 1.6 s, and by 2.7 s the injection is hidden and button 1 animates.
        Host.Run(1.6f);
        Assert.True(stars.activeSelf);
        Assert.False(Game.ThermaMeter);
        Host.Run(1.1f);
        Assert.True(Game.ThermaMeter);
        Assert.False(main.Injection.activeSelf);
        Assert.True(Child(main.Tools, 1).GetComponent<Animator>().enabled);

        main.ThermaMeter();
        Host.Run(0.6f);
        Drag(main.Thermameter, main.Thermameter.GetComponent<ThermaMeterScript>().ThermaMeterPoint);
        Host.Run(1.6f);
        // After 80 frames the shared bar's fill has reached height 1.
        Near(1f, Child(main.ThermoBar, 0).transform.localScale.y);
        Host.Run(1.1f);
        Assert.True(Game.Stetho);

        main.StethoFunc();
        Host.Run(0.6f);
        Drag(main.Stetho, main.Stetho.GetComponent<StethoScript>().StethoPoint);
        Host.Run(2.6f);
        Assert.True(Game.Mask);

        // The mask button shows the cylinder and mask together. Finishing the mask asks for
        // exactly one interstitial.
        main.OxiMaskFunc();
        Assert.True(main.OxiCelender.activeSelf && main.OxiMask.activeSelf);
        Host.Run(0.6f);
        Drag(main.OxiMask, main.OxiMask.GetComponent<DragMask>().Pointer);
        Host.Run(2.6f);
        Assert.True(Game.EcgScreen);
        Assert.Equal(1, AdsCalling.Instance.Interstitials);

        main.EcgFunc();
        Host.Run(0.6f);
        Drag(main.EcgPoint1, main.EcgPoint1.GetComponent<PointsEcgDrag>().CollisionPoint);
        Drag(main.EcgPoint2, main.EcgPoint2.GetComponent<PointEcgDrag2>().CollisionPoint);
        Assert.Equal(2, Game.point);
        Assert.True(main.EcgPoint1.GetComponent<PointsEcgDrag>().Current.activeSelf);
        // The ECG step ends between 4.9 and 5.1 seconds after the second point lands, and it sets
        // the point count back to 0.
        Host.Run(4.9f);
        Assert.False(Game.Tube);
        Host.Run(0.2f);
        Assert.True(Game.Tube);
        Assert.Equal(0, Game.point);

        main.TubeFunc();
        Host.Run(0.6f);
        Drag(main.Tube, main.Tube.GetComponent<TubeScript>().TubePoint);
        Host.Run(3.1f);
        Assert.True(Game.Spray);

        main.SprayFunc();
        Host.Run(0.6f);
        Drag(main.Spray, tubeEffect);
        Host.Run(2.1f);
        Assert.True(Game.Tissue);

        main.TissueFunc();
        Host.Run(0.6f);
        TissueCheckUpDrag tissue = main.Tissue.GetComponent<TissueCheckUpDrag>();
        Down(main.Tissue);
        Input.mousePosition = tubeEffect.transform.position;
        // Each OnMouseDrag is one wipe over the tube effect, repeated until Next shows, with 300
        // as the bound. The wipes must fade the effect's alpha below 0.1.
        for (int i = 0; i < 300 && !tissue.NextButton.activeSelf; i++) main.Tissue.SendMessage("OnMouseDrag");
        Assert.True(tissue.NextButton.activeSelf && tissue.BaloonParticles.activeSelf);
        Assert.True(tubeEffect.GetComponent<tk2dSprite>().color.a < 0.1f);

        // The finish goes to scene 2 and sets the level from the theory data: 3 for character 0
        // and 7 for character 1.
        main.Nextbutton();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(level, Game.level);
    }

    [Fact]
    public void ToolButtonsWaitForTheirTurnAndThePopupLeadsBack()
    {
        // Only one frame has run before every later button is pressed out of turn. Each tool stays
        // hidden while buttons 1 to 7 keep their Animators on.
        Host.Frame();
        main.ThermaMeter();
        main.StethoFunc();
        main.OxiMaskFunc();
        main.EcgFunc();
        main.TubeFunc();
        main.SprayFunc();
        main.TissueFunc();
        foreach (GameObject tool in new[] { main.Thermameter, main.Stetho, main.OxiCelender, main.Screen, main.Tube, main.Spray, main.Tissue })
            Assert.False(tool.activeSelf);
        Assert.All(new[] { 1, 2, 3, 4, 5, 6, 7 }, i => Assert.True(Child(main.Tools, i).GetComponent<Animator>().enabled));

        // The face mask starts at (-1.99, -2.7) and is dropped on its dot at (0.1, -0.3). It ends
        // near (0.1048, -0.3158) rather than on the dot, and the dot hides.
        MaskScript face = Tool<MaskScript>("FaceMask", -1.99f);
        face.gameObject.SetActive(true);
        face.MaskDot = Point("MaskDot", 0.1f, -0.3f);
        Drag(face.gameObject, face.MaskDot);
        Near(0.1048f, -0.3158f, face.gameObject);
        Assert.False(face.MaskDot.activeSelf);

        // Escape hides the popup, and yes goes to scene 2 with the level still 0.
        main.BackButton();
        Assert.True(main.PopUp.activeSelf);
        PressEscape();
        Assert.False(main.PopUp.activeSelf);
        main.onYesClick();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(0, Game.level);
    }
}
