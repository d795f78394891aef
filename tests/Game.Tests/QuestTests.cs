/*
 * Drives the interactable scripts through a built gameplay scene, and through scripts wired up on
 * their own, and checks what each leaves behind: door prompts and toggling, message labels and the
 * game manager's shared-window flag, pick-ups, gas cans and generators, the guard quest, seal
 * counters and weapon crates. Each test sets up its scripts, then calls Use, which puts the object
 * in front of the player, presses E for one frame and moves it away. It then asserts on fields,
 * animator parameters, active flags and label text. Frame and Wait step the engine by fixed
 * amounts, so each assertion depends on how many frames or tenths of a second have passed.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Interaction, doors, messages, pick-ups and the quests.</summary>
public class QuestTests : World
{
    /// <summary>
    /// Built fresh for every test by the constructor; Gm reaches the game manager through it.
    /// </summary>
    readonly GameplayScene scene;
    GameManager Gm => scene.gm;

    public QuestTests()
    {
        scene = GameplayScene.Build();
        // This first frame puts the English door prompt in place, so the door test reads it before
        // stepping again.
        Frame();
    }

    /// <summary>
    /// Reads eight label fields by reflection, named interactText plus a suffix, the first with
    /// none; the result follows the suffix order, so index 0 is the unsuffixed label and index 3
    /// the KR one.
    /// </summary>
    static TextMeshProUGUI[] Labels(Component script) =>
        new[] { "", "JP", "SC", "KR", "FR", "SP", "BR", "IN" }.Select(l => (TextMeshProUGUI)Engine.Read(script, "interactText" + l)).ToArray();

    [Fact]
    public void LookingAtTheDoorShowsItsPromptAndEUsesIt()
    {
        Assert.Equal("Open the door [E]", scene.prompts[0].text);
        // With langType 1 the prompt moves to label 1 in the same frame that E opens the door.
        Gm.langType = 1;
        Frame(KeyCode.E);
        Assert.Equal("ドアを開ける [E]", scene.prompts[1].text);
        Assert.True(scene.door.isDoorOpen && scene.doorAnim.GetBool("isOpen") && scene.door.doorOpen.isPlaying);
        // Turning the view 90 degrees takes the door out of view, so label 1 is expected to empty
        // on the next frame.
        Input.SetAxis("Mouse X", 90);
        Frame();
        Assert.Equal("", scene.prompts[1].text);
    }

    [Fact]
    public void NoPromptOrUseThroughAWall()
    {
        // A collider at eye height just in front of the player sits between the view and the door,
        // and the test expects it to block both the prompt and the use.
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0, 1.6f, 1.2f);
        Frame(KeyCode.E);
        Assert.Equal("", scene.prompts[0].text);
        Assert.False(scene.door.isDoorOpen);
    }

    [Fact]
    public void DoorClosesOnTheNextUse()
    {
        Frame(KeyCode.E);
        // The plain frame releases E, so the next frame presses it afresh and counts as a second
        // use.
        Frame();
        Frame(KeyCode.E);
        Assert.False(scene.door.isDoorOpen || scene.doorAnim.GetBool("isOpen"));
        Assert.True(scene.door.doorClose.isPlaying);
    }

    [Fact]
    public void MessageFillsEveryLabelAndHoldsTheSharedWindow()
    {
        // Wired gives every unset engine field, labels and animators included, an object of its
        // own, so the note runs without a built scene.
        GeneralInteract note = Wired<GeneralInteract>();
        note.text = "A note.";
        note.textKR = "쪽지.";
        Use(note);
        Assert.Equal(("A note.", "쪽지."), (Labels(note)[0].text, Labels(note)[3].text));
        // Using the note is expected to set isInterrupted on the animator behind the m_AnimatorIN
        // field and to raise the manager's overrideThis flag.
        Assert.True(((Animator)Engine.Read(note, "m_AnimatorIN")).GetBool("isInterrupted"));
        Assert.True(Gm.overrideThis);
        // A second use after three seconds, then two more seconds, is expected to leave
        // overrideThis down again.
        Wait(3);
        Use(note);
        Wait(2);
        Assert.False(Gm.overrideThis);
    }

    [Fact]
    public void PickUpHidesTheObjectAndClearsItsTextLater()
    {
        GeneralPickUp pickUp = Wired<GeneralPickUp>();
        // The animator goes onto the text's own object, so GetComponent<Animator> on interactText
        // below finds the same animator whose isFading is checked.
        Engine.Wire(pickUp, "m_Animator", pickUp.interactText.gameObject.AddComponent<Animator>());
        // Pointing m_Object at the pick-up itself and giving it a Renderer lets the test see both
        // renderer and collider switched off.
        pickUp.m_Object = pickUp.gameObject;
        pickUp.gameObject.AddComponent<Renderer>();
        pickUp.text = "Picked up a key.";
        Use(pickUp);
        Assert.False(pickUp.GetComponent<Renderer>().enabled || pickUp.GetComponent<Collider>().enabled);
        Assert.True(pickUp.pickUpSound.isPlaying && pickUp.interactText.GetComponent<Animator>().GetBool("isFading"));
        Assert.Equal("Picked up a key.", pickUp.interactText.text);
        // Fifty tenth-second frames later the message is expected to be cleared.
        Wait(5);
        Assert.Equal("", pickUp.interactText.text);
    }

    [Fact]
    public void OneCanAtATimeFillsEachGeneratorOnceAndTheLevelFades()
    {
        // One SingleUse is shared by both cans and both generators, and all four point at the
        // first can's gasInv, so carrying state and the filled count are common to them.
        SingleUse su = Wired<SingleUse>();
        su.toNextLevel = 2;
        var cans = new[] { Wired<GasCan>(), Wired<GasCan>() };
        var generators = new[] { Wired<Generator>(), Wired<Generator>() };
        foreach (GasCan can in cans) { can.su = su; can.gasInv = cans[0].gasInv; can.m_GasCan = can.gameObject; can.gameObject.AddComponent<Renderer>(); }
        foreach (Generator g in generators) { g.su = su; g.gasInv = cans[0].gasInv; }
        Frame();
        Use(generators[0]);
        // With nothing carried, the generator answers with the need-gasoline line on its English
        // label.
        Assert.Equal("I need gasoline to fill the generator.", Labels(generators[0])[0].text);
        Use(cans[0]);
        // Taking a can sets singleUseItem, shows the shared inventory object and plays the pick-up
        // sound.
        Assert.True(su.singleUseItem && cans[0].gasInv.activeSelf && cans[0].gasPickUp.isPlaying);
        Use(cans[1]);
        // While one can is carried a second is refused, and its renderer stays on.
        Assert.Equal("I can't carry any more.", Labels(cans[1])[0].text);
        Assert.True(cans[1].GetComponent<Renderer>().enabled);
        Use(generators[0]);
        // Filling a generator spends the can, counts one and marks that generator gassedUp.
        Assert.Equal((false, 1, true), (su.singleUseItem, su.amountYouHave, generators[0].gassedUp));
        Use(cans[1]);
        Use(generators[0]);
        // Bringing the second can to the generator that is already full is refused: the can is
        // kept and the count stays at 1.
        Assert.Equal("This generator is full. I'll have to find another one.", Labels(generators[0])[0].text);
        Assert.Equal((true, 1), (su.singleUseItem, su.amountYouHave));
        Animator fade = (Animator)Engine.Read(su, "fadeAnimator");
        // The fade animator's toAnim stays off until amountYouHave reaches toNextLevel, here 2,
        // which the second generator supplies.
        Assert.False(fade.GetBool("toAnim"));
        Use(generators[1]);
        Assert.Equal(2, su.amountYouHave);
        Assert.True(fade.GetBool("toAnim"));
    }

    [Fact]
    public void GuardCatchesYouUntilTheGeneratorIsOffThenTheFoodEndsTheLevel()
    {
        Distraction generator = Wired<Distraction>();
        TurnOffDistraction turnOff = Wired<TurnOffDistraction>();
        // The stash and the turn-off script share one Distraction, so its isDistracting state
        // decides what the stash does.
        turnOff.ds = generator;
        SingleUseInteract hungry = Wired<SingleUseInteract>();
        hungry.toNextLevel = 1;
        CaptainsStash stash = Wired<CaptainsStash>();
        stash.ds = generator;
        stash.sui = hungry;
        Frame();
        // Asking before any food is carried gives the request line.
        Use(hungry);
        Assert.Equal("I have to get him something to eat.", Labels(hungry)[0].text);
        // While nothing distracts, the stash answers with a line starting AOKI, turns canvasUpdate
        // on and hands out no food.
        Use(stash);
        Assert.StartsWith("AOKI", Labels(stash)[0].text);
        Assert.True(stash.canvasUpdate.activeSelf);
        Assert.Equal(0, hungry.amountYouHave);

        // Starting the distraction sets the animator flag, shows the second objective and hides
        // motor_generator.
        Use(generator);
        Assert.True(generator.isDistracting && generator.genAnim.GetBool("isDistracting") && generator.canvasObjective2.activeSelf);
        Assert.False(generator.motor_generator.activeSelf);
        // With the distraction running, the stash now hands over one food item, showing foodInv
        // and playing its sound.
        Use(stash);
        Assert.Equal(1, hungry.amountYouHave);
        Assert.True(stash.foodInv.activeSelf && stash.objSound.isPlaying);
        // One item meets toNextLevel 1, so this use starts the fade.
        Use(hungry);
        Assert.True(((Animator)Engine.Read(hungry, "fadeAnimator")).GetBool("toAnim"));

        // TurnOff is called directly with the same motor object, and it is expected to clear both
        // flags and show the motor again.
        turnOff.motor_generator = generator.motor_generator;
        turnOff.TurnOff();
        Assert.False(generator.isDistracting || generator.genAnim.GetBool("isDistracting"));
        Assert.True(generator.motor_generator.activeSelf);
    }

    [Fact]
    public void FourSealsShowTheNextEachTimeAndUnlockTheRestaurantAndGun()
    {
        SealCounter counter = Wired<SealCounter>();
        // The later seals and unlock objects start inactive, so each assertion shows exactly which
        // one a use turned on.
        foreach (GameObject o in new[] { counter.seal2, counter.seal3, counter.seal4, counter.restaurantObj, counter.gunTrigger }) o.SetActive(false);
        SealInteract[] seals = Enumerable.Range(0, 4).Select(i => Wired<SealInteract>()).ToArray();
        foreach (SealInteract seal in seals) seal.sc = counter;
        Use(seals[0]);
        // Using the first seal twice still shows seal2 but not seal3, so a repeated seal is not
        // counted again.
        Use(seals[0]);
        Assert.True(counter.seal2.activeSelf && counter.canvasUpdate.activeSelf && seals[0].sealAnim.GetBool("sealActivated"));
        Assert.False(counter.seal3.activeSelf);
        // The other three seals bring the count to four, which shows seal4 and turns on the
        // restaurant and the gun trigger.
        foreach (SealInteract seal in seals.Skip(1)) Use(seal);
        Assert.True(counter.seal4.activeSelf && counter.restaurantObj.activeSelf && counter.gunTrigger.activeSelf);

        SealAppear appear = Wired<SealAppear>();
        appear.sealObj.SetActive(false);
        appear.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // SealAppear becomes a trigger placed on the player, so one frame of overlap shows sealObj
        // and deactivates its own object.
        appear.transform.position = scene.player.transform.position;
        Frame();
        Assert.True(appear.sealObj.activeSelf);
        Assert.False(appear.gameObject.activeSelf);
    }

    [Fact]
    public void FourSecretSealsSwapTheArea()
    {
        SecretSeal counter = Wired<SecretSeal>();
        counter.mysteryObj.SetActive(false);
        SecretSealInteract[] seals = Enumerable.Range(0, 4).Select(i => Wired<SecretSealInteract>()).ToArray();
        foreach (SecretSealInteract seal in seals) seal.ss = counter;
        for (int i = 0; i < 3; i++) Use(seals[i]);
        // Seals 0 to 2 and a repeat of seal 2 show seal4 and the restaurant, and the fourth
        // distinct seal is expected to hide the restaurant and show mysteryObj and sandTrigger.
        Use(seals[2]);
        Assert.True(counter.seal4.activeSelf && counter.restaurantObj.activeSelf);
        Use(seals[3]);
        Assert.False(counter.restaurantObj.activeSelf);
        Assert.True(counter.mysteryObj.activeSelf && counter.sandTrigger.activeSelf);
    }

    [Fact]
    public void CrateSwapsTheHeldWeaponAndLocksForTheSwap()
    {
        // With weaponSet 1 on SetWeapon, the swap below leaves weapon 1 in the crate and weapon 2
        // in hand.
        Make<SetWeapon>().weaponSet = 1;
        WeaponCrate crate = Wired<WeaponCrate>();
        crate.weaponInBox = 2;
        crate.thisCollider = crate.gameObject.AddComponent<BoxCollider>();
        Frame();
        // Before use, the crate shows the rifleWeap and myNam objects for the weapon 2 it holds.
        Assert.True(crate.rifleWeap.activeSelf && crate.myNam.activeSelf);
        Use(crate);
        Assert.Equal((2, 1), (Gm.currentWeapon, crate.weaponInBox));
        // The pickup's lastOneShot is expected to be the crate's pistol clip.
        Assert.Same(crate.pistol, crate.pickup.lastOneShot);
        // The crate's collider stays off during the swap and is expected back on 3.3 seconds
        // later, with namWeap and myAri showing.
        Assert.False(crate.thisCollider.enabled);
        Wait(3.3f);
        Assert.True(crate.thisCollider.enabled);
        Assert.True(crate.namWeap.activeSelf && crate.myAri.activeSelf);
    }

    [Fact]
    public void FirstRifleBoxUpdatesObjectivesAndStartsCinematicWalking()
    {
        Make<SetWeapon>();
        WeaponBoxUpdate box = Wired<WeaponBoxUpdate>();
        box.weaponInBox = 2;
        box.fpc = scene.fpc;
        Frame();
        Use(box);
        // Taking the rifle leaves weaponInBox at 0 instead of trading a weapon back.
        Assert.Equal((2, 0), (Gm.currentWeapon, box.weaponInBox));
        Assert.True(box.canvasUpdate3.activeSelf && scene.fpc.m_CinematicWalking && box.myAri.activeSelf);
        Assert.False(box.gunBlocker.activeSelf || box.gunHitbox.enabled || box.rifleWeap.activeSelf);
        // Cinematic walking moves the player forward along z on the next frame with no key held.
        float z = scene.player.transform.position.z;
        Frame();
        Assert.True(scene.player.transform.position.z > z);
    }
}
