// The start: what Unity does on launch, done in code. It builds each scene's objects, runs frames
// and presses the buttons that a player would press, from the privacy policy to the level selection.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        GameObject panel = new GameObject("Panel");
        PrivacyPolicyScript policy = new GameObject("PrivacyPolicy").AddComponent<PrivacyPolicyScript>();
        policy.Panel = panel;
        // Run(0.1f) gives five frames of 0.02 s, so Awake, Start and then Update reach the new
        // script before the panel's state is printed.
        Host.Run(0.1f);
        Console.WriteLine($"scene {Scene()}: privacy policy, panel shown: {panel.activeSelf}");
        // The next scene's objects are built only after this press, because a scene load here
        // removes every root object that DontDestroyOnLoad has not kept.
        policy.AcceptPolicy();

        Console.WriteLine($"scene {Scene()}: main menu");
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.ExitMenu = new GameObject("ExitMenu");
        menu.ExitMenu.SetActive(false);
        new GameObject("Music").AddComponent<MusicControllar>();
        Host.Run(0.1f);
        menu.Play();

        Console.WriteLine($"scene {Scene()}: level selection");
        LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
        selection.Buttonz = new GameObject("Buttonz");
        selection.Locks = new GameObject("Locks");
        selection.ExitPopUp = new GameObject("ExitPopUp");
        selection.ExitPopUp.SetActive(false);
        // Child i of Buttonz and child i of Locks both belong to level i, and each button gets an
        // inactive Pointer child.
        for (int i = 0; i < 8; i++)
        {
            GameObject button = new GameObject("Level" + i);
            button.transform.SetParent(selection.Buttonz.transform);
            GameObject pointer = new GameObject("Pointer");
            pointer.transform.SetParent(button.transform);
            pointer.SetActive(false);
            new GameObject("Lock" + i).transform.SetParent(selection.Locks.transform);
        }
        // The hierarchy is built before these frames run, so that anything Awake or Start reads
        // finds all eight buttons and locks.
        Host.Run(0.1f);
        for (int i = 0; i < 8; i++)
        {
            // A level counts as unlocked when its lock object has been switched off; activeSelf
            // ignores whether Locks itself is active.
            bool unlocked = !selection.Locks.transform.GetChild(i).gameObject.activeSelf;
            Console.WriteLine($"level {i}: {(unlocked ? "unlocked" : "locked")}");
        }
    }

    static int Scene() => SceneManager.GetActiveScene().buildIndex;
}
