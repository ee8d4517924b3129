/*
 * Tests for the privacy, main menu, level and mommy selection screens. Each test builds in code
 * the objects a scene would hold, wires them into the component's public fields and advances one
 * frame. It then calls the button handlers and checks the active build index, PlayerPrefs,
 * GameManager flags and the RALNELOR and AdsCalling counters. Where a screen acts differently on a
 * later visit, the test reloads a scene and builds the screen a second time in the same test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Stage
{
    static PrivacyPolicyScript PrivacyScene(out GameObject panel)
    {
        panel = Obj("Panel");
        PrivacyPolicyScript policy = Obj("PrivacyPolicy").AddComponent<PrivacyPolicyScript>();
        policy.Panel = panel;
        Host.Frame();
        return policy;
    }

    [Fact]
    public void PrivacyPolicyIsAcceptedOnceAndThenSkipped()
    {
        PrivacyPolicyScript policy = PrivacyScene(out GameObject panel);
        // On the first visit the panel stays shown and the scene does not change.
        Assert.True(panel.activeSelf);
        Assert.Equal(0, ActiveScene);
        policy.readMore();
        Assert.Equal("http://www.taldefen.example/privacy-policy/", Application.openedURL);

        // Accepting stores 1 under "Accepted" and loads scene 1.
        policy.AcceptPolicy();
        Assert.Equal(1, PlayerPrefs.GetInt("Accepted"));
        Assert.Equal(1, ActiveScene);

        // A second build after reloading scene 0 finds the stored preference, so the panel is
        // hidden and scene 1 is loaded straight away.
        SceneManager.LoadScene(0);
        PrivacyScene(out panel);
        Assert.Equal(1, ActiveScene);
        Assert.False(panel.activeSelf);
    }

    static MainMenu MenuScene(out GameObject exit)
    {
        // The exit menu starts hidden so that pressing Escape can be seen to show it.
        exit = Obj("ExitMenu", null, false);
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        menu.ExitMenu = exit;
        Host.Frame();
        return menu;
    }

    [Fact]
    public void MainMenuPlaysExitsAndOpensTheServicePages()
    {
        MainMenu menu = MenuScene(out GameObject exit);
        // The first frame shows the custom MoreFun, logs a "MainMenu" event and shows no
        // interstitial.
        Assert.True(RALNELOR.Instance.CustomMoreFunShown);
        Assert.Contains("MainMenu", RALNELOR.Instance.Events);
        Assert.Equal(0, AdsCalling.Instance.Interstitials);

        PressEscape();
        Assert.True(exit.activeSelf);
        menu.ExitPanel();
        Assert.False(exit.activeSelf);
        menu.Exit();
        Assert.True(Application.quitRequested);

        menu.RateUs();
        Assert.Equal(RALNELOR.Instance.RateUsURL, Application.openedURL);
        menu.MoreFun();
        Assert.Equal(RALNELOR.Instance.MoreFunURL, Application.openedURL);

        menu.Play();
        Assert.False(RALNELOR.Instance.CustomMoreFunShown);
        // Play clears the CustomMoreFunShown flag that the first frame set, then loads scene 2.
        Assert.Equal(2, ActiveScene);

        // After Play, a second build in the same test counts one interstitial where the first
        // build counted none.
        SceneManager.LoadScene(1);
        MenuScene(out exit);
        Assert.Equal(1, AdsCalling.Instance.Interstitials);
    }

    static LevelSelection LevelScene(out GameObject buttons, out GameObject locks, out GameObject popup)
    {
        buttons = Obj("Buttonz");
        // Each of the eight level buttons gets a hidden Pointer child, which the test reads as its
        // first child.
        for (int i = 0; i < 8; i++) Obj("Pointer", Obj("Level" + i, buttons), false);
        locks = Children("Locks", 8);
        // Children creates the locks inactive, so they are switched on to show which ones the
        // component hides.
        for (int i = 0; i < 8; i++) Child(locks, i).SetActive(true);
        popup = Obj("ExitPopUp", null, false);
        LevelSelection selection = Obj("LevelSelection").AddComponent<LevelSelection>();
        selection.Buttonz = buttons;
        selection.Locks = locks;
        selection.ExitPopUp = popup;
        Host.Frame();
        return selection;
    }

    [Fact]
    public void LevelSelectionOpensTheUnlockedLevelsOnly()
    {
        Game.level = 2;
        Game.level1 = Game.level2 = true;
        LevelSelection selection = LevelScene(out GameObject buttons, out GameObject locks, out GameObject popup);
        for (int i = 0; i < 8; i++)
        {
            // With level 2, lock i stays shown only when i > 2 and only button 2 shows its
            // pointer: i = 2 gives no lock and a pointer, i = 3 gives a lock and no pointer.
            Assert.Equal(i > 2, Child(locks, i).activeSelf);
            Assert.Equal(i == 2, Child(Child(buttons, i), 0).activeSelf);
        }
        // A normal entry, not a replay, counts one interstitial.
        Assert.Equal(1, AdsCalling.Instance.Interstitials);

        PressEscape();
        Assert.True(popup.activeSelf);
        PressEscape();
        Assert.False(popup.activeSelf);

        // While level5 is false, BabyScene and WeightScene2 leave scene 0 active and Character at
        // 0.
        selection.BabyScene();
        selection.WeightScene2();
        Assert.Equal(0, ActiveScene);
        Assert.Equal(0, Game.Character);
        selection.CheckUpScene();
        Assert.Equal(5, ActiveScene);

        // Once level5 is set, WeightScene2 loads scene 4 and sets Character to 1.
        Game.level5 = true;
        selection.WeightScene2();
        Assert.Equal(4, ActiveScene);
        Assert.Equal(1, Game.Character);

        selection.onYesClick();
        Assert.Equal(1, ActiveScene);
        Assert.True(Game.isFromMain);
    }

    [Fact]
    public void LevelSelectionOnReplayHidesEveryLock()
    {
        // On a replay the whole Locks parent is hidden, no interstitial is counted and isFromMain
        // is cleared.
        Game.replay = true;
        Game.isFromMain = true;
        LevelScene(out _, out GameObject locks, out _);
        Assert.False(locks.activeSelf);
        Assert.Equal(0, AdsCalling.Instance.Interstitials);
        Assert.False(Game.isFromMain);
    }

    [Fact]
    public void MommySelectionChoosesTheMommyAndMovesOn()
    {
        MommySelection selection = Obj("MommySelection").AddComponent<MommySelection>();
        selection.NextButton = Obj("Next", null, false);
        selection.Tick1 = Obj("Tick1", null, false);
        selection.Tick2 = Obj("Tick2", null, false);
        // Choosing a mommy sets Character, shows that mommy's tick and the Next button, and hides
        // the other tick.
        selection.Mommy2();
        Assert.Equal(1, Game.Character);
        Assert.True(selection.Tick2.activeSelf && selection.NextButton.activeSelf);
        Assert.False(selection.Tick1.activeSelf);
        selection.Mommy1();
        Assert.Equal(0, Game.Character);
        Assert.True(selection.Tick1.activeSelf);

        selection.NextButtonAction();
        Assert.Equal(3, ActiveScene);
        selection.BackButton();
        Assert.Equal(1, ActiveScene);
    }
}
