/*
 * Tests for the germ-shooting mini game. A MiniGame is built with fire and glass prefabs, four
 * bound markers and a gun at y -3.5, and germs are placed as targets. The tests drag the gun
 * sideways and run simulated time. They check germ removal, health scale, the completion flag and
 * the move to scene 7, both when every germ is cleared and when the timer runs out.
 */
using UnityEngine;
using Xunit;

public class MiniGameTests : Stage
{
    readonly MiniGame game;
    readonly GameObject gun;

    public MiniGameTests()
    {
        game = Obj("MiniGame").AddComponent<MiniGame>();
        // The tag and the moveForward time are set on the prefab, so every copy of it carries
        // them.
        game.fire = Host.Prefab(Obj("Fire", null, true, typeof(BoxCollider), typeof(moveForward)));
        game.fire.tag = "Fire";
        game.fire.GetComponent<moveForward>().time = 1f;
        game.glassEffect = Host.Prefab(Obj("Glass"));
        // The markers span x from -2.5 to 2.5 and y from -1 to 4, and the wander test checks these
        // bounds with a margin of 0.1.
        At(Obj("xMin"), -2.5f, 0);
        At(Obj("xMax"), 2.5f, 0);
        At(Obj("yMin"), 0, -1f);
        At(Obj("yMax"), 0, 4f);
        gun = At(Obj("Gun", null, true, typeof(GunFire), typeof(BoxCollider)), 0, -3.5f);
    }

    GameObject Germ(float x, float y, float health, float speed = 0f)
    {
        // The child order matters because tests read children by index: Health is 0, and its x
        // scale is the health; Face is 1; Dead is 2, with its renderer off.
        GameObject germ = At(Obj("Germ", null, true, typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource)), x, y);
        Obj("Health", germ).transform.localScale = new Vector3(health, 1, 1);
        Obj("Face", germ);
        Obj("Dead", germ, true, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
        germ.AddComponent<Germ>().velocidadMax = speed;
        return germ;
    }

    [Fact]
    public void FiringClearsTheGermsAndReturnsToTheBaby()
    {
        // Both germs start at health 0.15 and are registered in currentGerms after one frame.
        GameObject first = Germ(-1f, 3f, 0.15f), second = Germ(2.2f, 3f, 0.15f);
        Host.Frame();
        Assert.Equal(2, game.currentGerms.Count);

        // The drag moves the gun only along x, and its y stays at -3.5.
        Drag(gun, new Vector3(-1f, 0f));
        Near(-1f, -3.5f, gun);
        // One hit takes 0.1 off health, so 0.15 drops to 0.05, within the 0.1 bound. The germ then
        // leaves the list with its collider, renderer and script disabled and its Dead renderer
        // shown.
        Host.Run(0.7f);
        Assert.DoesNotContain(first, game.currentGerms);
        Assert.False(first.GetComponent<BoxCollider>().enabled || first.GetComponent<MeshRenderer>().enabled || first.GetComponent<Germ>().enabled);
        Assert.True(Child(first, 2).GetComponent<MeshRenderer>().enabled);
        Assert.True(Child(first, 0).transform.localScale.x <= 0.1f);
        // A second later the first germ is gone, so only the second germ is found by name.
        Host.Run(1f);
        Assert.Same(second, GameObject.Find("Germ"));

        // A drag to x 5 leaves the gun at x 2.61 rather than 5.
        Drag(gun, new Vector3(5f, 0f));
        Near(2.61f, -3.5f, gun);
        Host.Run(0.7f);
        Assert.Empty(game.currentGerms);
        Assert.True(Game.MiniGameComp);
        Assert.Equal(7, ActiveScene);
    }

    [Fact]
    public void GermsWanderInTheirBoxLoseHealthPerHitAndTheTimerEndsTheGame()
    {
        // At 0.05 a frame the wanderer needs 60 frames to reach the fire's column (x -1 and less); the shot lands in about 30.
        GameObject wanderer = Germ(2f, 1.5f, 1f, 0.05f), target = Germ(-2f, 3f, 0.5f);
        Timer timer = Obj("Timer", null, true, typeof(Timer)).GetComponent<Timer>();
        timer.timer = Obj("Text").AddComponent<tk2dTextMesh>();
        (timer.minutes, timer.seconds) = (0f, 3f);
        Host.Frame();
        Assert.Equal("00:02", timer.timer.text);

        Drag(gun, new Vector3(-2f, 0f));
        Host.Run(0.7f);
        // One hit brings health 0.5 down to 0.4, and the germ stays in the list.
        Near(0.4f, Child(target, 0).transform.localScale.x);
        Assert.Contains(target, game.currentGerms);
        // The Glass effect appears on the hit and is gone 0.7 seconds later.
        Assert.NotNull(GameObject.Find("Glass"));
        Host.Run(0.7f);
        Assert.Null(GameObject.Find("Glass"));
        Assert.False(Game.MiniGameComp);

        for (int i = 0; i < 40; i++)
        {
            Host.Frame();
            Assert.InRange(wanderer.transform.localPosition.x, -2.6f, 2.6f);
            Assert.InRange(wanderer.transform.localPosition.y, -1.1f, 4.1f);
        }
        // The timer already reads 00:00 here, yet completion follows only after another 0.8
        // seconds, with the target still alive.
        Assert.Equal("00:00", timer.timer.text);
        Assert.False(Game.MiniGameComp);
        Host.Run(0.8f);
        Assert.True(Game.MiniGameComp);
        Assert.Equal(7, ActiveScene);
    }
}
