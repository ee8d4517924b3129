/*
 * Plays the fruit-feeding and weighing scenes. A helper builds each fruit with its drag script and
 * the object that animates at the mouth. It wires their fields by reflection, since the drag
 * scripts are separate types with the same field names. The tests feed six fruits and check the
 * pause between bites and the unlock after the sixth. They also check the first mommy's unlock and
 * back button, and sit the mommy on the scale to watch the needle turn.
 */
using System;
using UnityEngine;
using Xunit;

public class FruitWeightTests : Stage
{
    readonly GameObject next, stars, character;

    public FruitWeightTests()
    {
        next = Obj("Next", null, false);
        stars = Obj("Stars", null, false);
        character = Children("Character", 3, typeof(Animator));
    }

    FruitMain FruitScene()
    {
        Child(character, 1).SetActive(true);
        Child(character, 1).GetComponent<Animator>().enabled = false;
        FruitMain main = Obj("FruitMain").AddComponent<FruitMain>();
        main.Character = character;
        return main;
    }

    // A fruit at its place, and the eaten fruit's animated object at the mouth.
    MonoBehaviour Fruit(Type drag, float x, float y, string mouthField, out GameObject mouth)
    {
        GameObject fruit = At(Obj(drag.Name, null, true, typeof(BoxCollider), typeof(ScaleTo)), x, y);
        MonoBehaviour script = (MonoBehaviour)fruit.AddComponent(drag);
        // The eaten fruit sits at (0, 1) with its animation off, and a bite is expected to turn it
        // on.
        mouth = At(Obj(mouthField, null, true, typeof(BoxCollider), typeof(Animator)), 0, 1);
        mouth.GetComponent<Animator>().enabled = false;
        // GetField finds only public fields. Each drag type needs these four names, or SetValue is
        // called on null and throws.
        foreach ((string field, GameObject value) in new[] { ("NextButton", next), ("StarParticles", stars), ("Character1", character), (mouthField, mouth) })
            drag.GetField(field).SetValue(script, value);
        return script;
    }

    [Fact]
    public void SixFruitsEatenShowNextAndUnlockTheSecondMommysLevel()
    {
        Game.Character = 1;
        FruitMain main = FruitScene();
        MonoBehaviour[] scripts =
        {
            Fruit(typeof(AppleDrag), -0.18f, -3.66f, "AppleObject", out GameObject eatenApple),
            Fruit(typeof(BananaDrag), 1.01f, -3.62f, "BananaObj", out GameObject eatenBanana),
            Fruit(typeof(BerryDrag), 0.44f, -3.63f, "BerryObj", out GameObject eatenBerry),
            Fruit(typeof(CherryDrag), -0.79f, -3.67f, "CherryObj", out GameObject eatenCherry),
            Fruit(typeof(JuiceDrag), -2f, -3.6f, "Lip", out GameObject lip),
            Fruit(typeof(AppleDrag), -0.18f, -3.66f, "AppleObject", out GameObject eatenApple2),
        };
        GameObject[] fruits = Array.ConvertAll(scripts, s => s.gameObject);
        GameObject apple = fruits[0];
        // All scripts share one array of the six fruits. After a bite, every fruit's collider is
        // expected to be off.
        foreach (MonoBehaviour script in scripts) script.GetType().GetField("Allfruits").SetValue(script, fruits);
        Host.Frame();
        // With Character 1 the first frame shows child 2, not child 0, and Game.Character then
        // reads 0.
        Assert.True(Child(character, 2).activeSelf);
        Assert.False(Child(character, 0).activeSelf);
        Assert.Equal(0, Game.Character);

        // Dropped away from a mouth, the banana returns to (1.01, -3.62) and its pulse is on.
        Drag(fruits[1], new Vector3(3, 2));
        Near(1.01f, -3.62f, fruits[1]);
        Assert.True(fruits[1].GetComponent<ScaleTo>().enabled);

        Drag(apple, eatenApple);
        Assert.Equal(1, Game.FruitEatCount);
        Assert.False(apple.activeSelf);
        Assert.True(eatenApple.GetComponent<Animator>().enabled && Child(character, 1).GetComponent<Animator>().enabled);
        Assert.All(fruits, f => Assert.False(f.GetComponent<BoxCollider>().enabled));
        // Colliders return between 195 and 205 frames, which is 3.9 to 4.1 seconds, after a bite.
        // That is why each later bite waits 4.1 s. A second later the stars hide and the eaten
        // apple sits at x = -7.
        Host.Run(3.9f);
        Assert.False(fruits[1].GetComponent<BoxCollider>().enabled);
        Host.Run(0.2f);
        Assert.All(fruits, f => Assert.True(f.GetComponent<BoxCollider>().enabled));
        Assert.True(stars.activeSelf);
        Assert.False(Child(character, 1).GetComponent<Animator>().enabled);
        Host.Run(1f);
        Assert.False(stars.activeSelf);
        Near(-7f, eatenApple.transform.position.x);

        foreach ((GameObject fruit, GameObject mouth) in new[] { (fruits[1], eatenBanana), (fruits[2], eatenBerry), (fruits[3], eatenCherry), (fruits[4], lip) })
        {
            Drag(fruit, mouth);
            Host.Run(4.1f);
        }
        Assert.Equal(5, Game.FruitEatCount);
        Assert.False(next.activeSelf);
        // The sixth bite shows Next and takes the count from 5 to 0.
        Drag(fruits[5], eatenApple2);
        Assert.True(next.activeSelf);
        Assert.Equal(0, Game.FruitEatCount);

        main.NextButton();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(5, Game.level);
        Assert.True(Game.level5);
    }

    [Fact]
    public void FruitSceneOfTheFirstMommyUnlocksLevelOneAndBackResetsTheCount()
    {
        FruitMain main = FruitScene();
        Host.Frame();
        Assert.True(Child(character, 0).activeSelf);
        Game.FruitEatCount = 3;
        // Back clears the count from 3 to 0 and goes to scene 2.
        main.BackButton();
        Assert.Equal(0, Game.FruitEatCount);
        Assert.Equal(2, ActiveScene);
        // Here the scene showed child 0, and Next unlocks level 1 but not level 5.
        main.NextButton();
        Assert.Equal(1, Game.level);
        Assert.True(Game.level1);
        Assert.False(Game.level5);
    }

    [Fact]
    public void WeighingSitsTheMommyOnTheScaleAndTurnsTheNeedle()
    {
        Game.Character = 1;
        WeightMainScript main = Obj("WeightMain").AddComponent<WeightMainScript>();
        main.Character = character;
        WeightChecking mommy = At(Obj("Mommy", null, true, typeof(WeightChecking), typeof(BoxCollider)), -1.81f, -0.91f).GetComponent<WeightChecking>();
        mommy.PointingHand = Obj("Hand");
        mommy.nextButton = next;
        mommy.WeightText = Obj("WeightText", null, false);
        mommy.Weightpoint = Obj("Weightpoint", null, false);
        GameObject needle = Obj("Needle", mommy.Weightpoint);
        mommy.WeightMachine = At(Obj("Scale", null, true, typeof(BoxCollider)), 1.42f, -0.54f);
        Host.Frame();
        Assert.True(Child(character, 1).activeSelf);

        Drag(mommy.gameObject, new Vector3(-4, 3));
        Near(-1.81f, -0.91f, mommy.gameObject);
        Assert.True(mommy.PointingHand.activeSelf);

        // On the scale the mommy snaps to (1.42, -0.54). The needle turns about -33.7 degrees a
        // second: -33.7 after 50 frames, and -67.4 after 51 more, when Next and the weight text
        // show.
        Drag(mommy.gameObject, mommy.WeightMachine);
        Near(1.42f, -0.54f, mommy.gameObject);
        Assert.False(mommy.PointingHand.activeSelf);
        Assert.True(mommy.Weightpoint.activeSelf);
        Host.Run(1f);
        Near(-33.7f, needle.transform.eulerAngles.z);
        Assert.False(next.activeSelf);
        Host.Run(1.02f);
        Near(-67.4f, needle.transform.eulerAngles.z);
        Assert.True(next.activeSelf && mommy.WeightText.activeSelf);
        Assert.False(mommy.Weightpoint.activeSelf);

        // Next from the weighing goes to scene 2 and sets level 6 with both level2 and level6.
        main.NextButton();
        Assert.Equal(2, ActiveScene);
        Assert.Equal(6, Game.level);
        Assert.True(Game.level2 && Game.level6);
    }
}
