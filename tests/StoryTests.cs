/*
 * Tests for the Emergency scene and the LastScene. The Emergency test runs simulated time to check
 * the clock needle, the moment the panels swap and the scenes loaded by next and back. The
 * LastScene tests build the scene under different Character and BabyNo values. They check which
 * character children are shown, which button appears, and what onYesClick does after each button
 * opens the popup.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Stage
{
    [Fact]
    public void EmergencyClockRunsThenTheOperationIsReady()
    {
        Emergency emergency = Obj("Emergency").AddComponent<Emergency>();
        emergency.WeightClock = Obj("Clock");
        GameObject needle = Obj("Needle", emergency.WeightClock);
        (emergency.Light, emergency.OPTText, emergency.NextButton) = (Obj("Light"), Obj("OPT", null, false), Obj("Next", null, false));
        Host.Frame();
        Assert.Contains("EmergencyScene", RALNELOR.Instance.Events);
        // At 2.5 seconds the needle has turned to 100 degrees on z.
        Host.Run(2.5f);
        Near(100f, needle.transform.eulerAngles.z);
        // At 4.9 seconds the OPT text is still hidden, and by 5 seconds the clock and light are
        // hidden while OPT and Next are shown.
        Host.Run(2.4f);
        Assert.False(emergency.OPTText.activeSelf);
        Host.Run(0.1f);
        Assert.False(emergency.WeightClock.activeSelf || emergency.Light.activeSelf);
        Assert.True(emergency.OPTText.activeSelf && emergency.NextButton.activeSelf);
        emergency.nextButton();
        Assert.Equal(7, ActiveScene);
        emergency.BackButton();
        Assert.Equal(2, ActiveScene);
    }

    LastScene LastSceneOf(int character, int babyNo)
    {
        (Game.Character, Game.BabyNo) = (character, babyNo);
        LastScene last = Obj("LastScene").AddComponent<LastScene>();
        (last.Nextpatient, last.home, last.BalloonParticles, last.exitpopup) = (Obj("NextPatient"), Obj("Home", null, false), Obj("Balloons", null, false), Obj("ExitPopUp", null, false));
        last.Character = Children("Character", 8);
        Host.Frame();
        return last;
    }

    [Fact]
    public void LastSceneCelebratesAndLeadsToTheNextPatientOrHome()
    {
        LastScene last = LastSceneOf(0, 2);
        Assert.True(Game.Cp);
        Assert.True(last.BalloonParticles.activeSelf && last.Nextpatient.activeSelf);
        // Both cases show children Character and 3 + BabyNo: 0 and 5 here, 1 and 3 further down.
        for (int i = 0; i < 8; i++) Assert.Equal(i == 0 || i == 5, Child(last.Character, i).activeSelf);
        last.NextPatient();
        Assert.True(last.exitpopup.activeSelf);
        PressEscape();
        Assert.False(last.exitpopup.activeSelf);
        // After NextPatient opened the popup, yes loads scene 2 and sets level to 4 with level4
        // true.
        last.onYesClick();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(4, Game.level);
        Assert.True(Game.level4);

        last = LastSceneOf(1, 0);
        // This case shows Home instead of NextPatient.
        Assert.True(Child(last.Character, 1).activeSelf && Child(last.Character, 3).activeSelf && last.home.activeSelf);
        Assert.False(last.Nextpatient.activeSelf);
        last.Home();
        // After Home opened the popup, yes loads scene 1, resets level to 0 and sets replay and
        // Home.
        last.onYesClick();
        Assert.Equal(1, ActiveScene);
        Assert.Equal(0, Game.level);
        Assert.True(Game.replay && Game.Home);

        last = LastSceneOf(0, 4);
        Game.level = 3;
        // After BackButton, yes loads scene 2 and leaves level at the 3 set just above.
        last.BackButton();
        last.onYesClick();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(3, Game.level);
    }
}
