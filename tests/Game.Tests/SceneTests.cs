/*
 * Exercises scene-level scripts one at a time: cutscene subtitles and skipping, timed objectives,
 * per-language objects, level loading, player triggers, the ray event, turning heads, music and
 * sound fades, the underwater effect and the first-person controller. Gm, Player and Trigger set
 * up the pieces most tests share: a manager with a chosen language, a tagged player with a
 * collider, and a trigger collider five units along z. Time advances in frames of a sixtieth of a
 * second or waits of a tenth, and the ranges in the assertions follow from those step sizes.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Cutscenes, objectives, languages, level changes, triggers, heads, sound, underwater and movement.</summary>
public class SceneTests : World
{
    /// <summary>
    /// Builds a game manager with the given language index, which decides which per-language label
    /// or object a script uses.
    /// </summary>
    static GameManager Gm(int langType)
    {
        GameManager gm = GameplayScene.MakeGameManager();
        gm.langType = langType;
        return gm;
    }

    static GameObject Player(Vector3 at)
    {
        // The Player tag and the collider are what the trigger scripts below react to.
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = at;
        player.AddComponent<BoxCollider>();
        return player;
    }

    static T Trigger<T>() where T : Component
    {
        T script = Wired<T>();
        script.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // Triggers sit at z 5, so a player placed there overlaps them on the next frame, while one
        // at the origin does not.
        script.transform.position = new Vector3(0, 0, 5);
        return script;
    }

    [Fact]
    public void CutsceneShowsSubtitlesAdvancesSkipsAndLoads()
    {
        Gm(1);
        CutsceneManager cutscene = Wired<CutsceneManager>();
        // The middle sentence is empty, and the test expects that to clear the label and hide
        // textBG.
        cutscene.sentencesEN = new[] { "Hello.", "", "Bye." };
        cutscene.sentencesJP = new[] { "こんにちは。", "", "さようなら。" };
        cutscene.sceneId = 4;
        Frame();
        Assert.Equal(("こんにちは。", ""), (cutscene.textDisplayJP.text, cutscene.textDisplayEN.text));
        Assert.True(cutscene.textBG.activeSelf);
        // Return and one more frame advance to index 1.
        Frame(KeyCode.Return);
        Frame();
        Assert.Equal((1, ""), (cutscene.index, cutscene.textDisplayJP.text));
        Assert.False(cutscene.textBG.activeSelf);
        // AdvanceNext moves to the third sentence, and the cutscene animator is expected to have
        // toAnim set to 2.
        cutscene.AdvanceNext();
        Frame();
        Assert.Equal(("さようなら。", 2), (cutscene.textDisplayJP.text, Engine.Read(cutscene, "cutsceneAnimationController") is Animator a ? a.GetInteger("toAnim") : -1));
        // After DisableProgress, Space no longer advances, and counter is expected to stay at 2.
        cutscene.DisableProgress();
        Frame(KeyCode.Space);
        Assert.Equal(2, cutscene.counter);

        // Escape opens the skip menu, pausing time and audio and playing the pause sound.
        Frame(KeyCode.Escape);
        Assert.True(cutscene.skipUI.activeSelf && cutscene.pauseSound.isPlaying && AudioListener.pause);
        Assert.Equal(0f, Time.timeScale);
        // LoadLevel shows the loading screen; one frame later time and audio run again and the bar
        // reads between 0.3 and 0.4.
        cutscene.LoadLevel();
        Assert.True(cutscene.loadingScreen.activeSelf);
        Frame();
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
        Assert.InRange(cutscene.loadingBarFill.fillAmount, 0.3f, 0.4f);
        // Three more frames finish loading scene 4, the cutscene's sceneId.
        for (int i = 0; i < 3; i++) Frame();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ObjectiveShowsTheActiveLanguagePlaysAfterTwoSecondsAndClears()
    {
        Gm(4);
        Objective objective = Wired<Objective>();
        objective.textDisplay = "Find the key.";
        objective.textDisplayFR = "Trouvez la clé.";
        // Wait(1.9) runs 19 steps of 0.1 seconds, so the French text shows and the English label
        // is empty while the sound has not started yet.
        Wait(1.9f);
        Assert.Equal(("Trouvez la clé.", ""), (objective.objectiveFR.text, objective.objective.text));
        Assert.False(objective.audioData.isPlaying);
        // Two more steps reach 2.1 seconds, past the two-second delay, so the sound is playing.
        Wait(0.2f);
        Assert.True(objective.audioData.isPlaying);
        // At 9.6 seconds plus one frame the text is expected to be cleared.
        Wait(7.5f);
        Frame();
        Assert.Equal("", objective.objectiveFR.text);
    }

    [Fact]
    public void OnlyTheActiveLanguagesObjectsShow()
    {
        GameManager gm = Gm(2);
        LangGameChange change = Make<LangGameChange>();
        change.langEN = new[] { new GameObject("EN") };
        change.langSC = new[] { new GameObject("SC"), new GameObject("SC2") };
        // The second SC object starts inactive, so the check shows that language 2 turns on every
        // SC object and turns EN off; setting 0 reverses this on the next frame.
        change.langSC[1].SetActive(false);
        Frame();
        Assert.True(change.langSC.All(o => o.activeSelf) && !change.langEN[0].activeSelf);
        gm.langType = 0;
        Frame();
        Assert.True(!change.langSC.Any(o => o.activeSelf) && change.langEN[0].activeSelf);
    }

    [Fact]
    public void LevelChangesLoadTheirScenes()
    {
        ChangeLevel change = Make<ChangeLevel>();
        change.sceneId = 2;
        change.ChangeCurrentLevel();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // The object is destroyed by the scene load, so Unity's overloaded equality reports it as
        // null.
        Assert.True(change == null);

        // ReloadCurrentLevel reloads the active scene 2 and resets timeScale from 0 to 1.
        Time.timeScale = 0;
        Make<ReloadLevel>().ReloadCurrentLevel();
        Assert.Equal((2, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));

        Player(Vector3.zero);
        SeamlessChange seamless = Trigger<SeamlessChange>();
        seamless.sceneId = 5;
        // Moving SeamlessChange onto the player at the origin loads scene 5 after one frame.
        seamless.transform.position = Vector3.zero;
        Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelTriggerLoadsOnceWithTheLoadingBar()
    {
        GameObject player = Player(Vector3.zero);
        ChangeLevelTrigger trigger = Trigger<ChangeLevelTrigger>();
        trigger.sceneId = 3;
        trigger.loadingScreen.SetActive(false);
        Frame();
        player.transform.position = trigger.transform.position;
        Frame();
        // The first frame with the player inside shows the loading screen and clears canUse.
        Assert.True(trigger.loadingScreen.activeSelf);
        Assert.False(trigger.canUse);
        player.transform.position = Vector3.zero;
        Frame();
        // Leaving and entering again starts no second load: the bar reads 0.6 to 0.7 two frames
        // after entry, and two more frames finish loading scene 3.
        player.transform.position = trigger.transform.position;
        Frame();
        Assert.InRange(trigger.loadingBarFill.fillAmount, 0.6f, 0.7f);
        Frame();
        Frame();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SceneTriggersFireForThePlayer()
    {
        // The player starts inside every trigger, so one frame fires all four at once.
        GameObject player = Player(new Vector3(0, 0, 5));
        ActiveTrigger active = Trigger<ActiveTrigger>();
        active.uenoTrigger.SetActive(false);
        AnimTrigger anim = Trigger<AnimTrigger>();
        anim.animName = "wave";
        GunTrigger gun = Trigger<GunTrigger>();
        gun.pauseUpdate1 = new[] { new GameObject("Old") };
        gun.pauseUpdate2 = new[] { new GameObject("New") };
        gun.pauseUpdate2[0].SetActive(false);
        PlayerStop stop = Trigger<PlayerStop>();
        stop.fpc = Make<FirstPersonController>();
        stop.fpc.m_CinematicWalking = true;
        Frame();
        Assert.True(active.uenoTrigger.activeSelf && gun.gunHitbox.activeSelf && gun.pauseUpdate2[0].activeSelf);
        Assert.False(active.gameObject.activeSelf || gun.gameObject.activeSelf || gun.pauseUpdate1[0].activeSelf);
        Assert.True(((Animator)Engine.Read(anim, "animController")).GetBool("wave"));
        // PlayerStop swaps cinematic walking for no walking.
        Assert.True(stop.fpc.m_NoWalking);
        Assert.False(stop.fpc.m_CinematicWalking);
    }

    [Fact]
    public void RaycastEventSendsHitByRayOnlyWhenUnobstructed()
    {
        RaycastEvent ray = Make<RaycastEvent>();
        // The target is on layer 8, which mask 1 << 8 selects, within distance 10; obstructionMask
        // 1 selects layer 0, where the new wall lands by default.
        Engine.Wire(ray, "mask", (LayerMask)(1 << 8));
        Engine.Wire(ray, "obstructionMask", (LayerMask)1);
        Engine.Wire(ray, "distance", 10f);
        var target = new GameObject("Target") { tag = "RayEvent", layer = 8 };
        target.AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 5);
        Frame();
        // The HitByRay message shows up as exactly one logged error, and it is cleared so that
        // Dispose's empty-errors check passes.
        Assert.Contains("HitByRay", Debug.errors.Single());
        Debug.errors.Clear();
        // A wall at z 2, between the ray's start and the target at z 5, is expected to stop the
        // message.
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 2);
        Frame();
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void HeadsTurnToTheTargetWhilePlayerIsInsideAndBackAfter()
    {
        GameObject player = Player(Vector3.zero);
        HeadTrigger trigger = Trigger<HeadTrigger>();
        trigger.hl = Wired<HeadLookAt>();
        // HeadLookAt turns toward a target on +x at rotSpeed 0.5, while HeadSimple faces a target
        // on -x.
        trigger.hl.target.position = new Vector3(10, 0, 0);
        trigger.hl.rotSpeed = 0.5f;
        HeadSimpleTrigger simpleTrigger = Trigger<HeadSimpleTrigger>();
        simpleTrigger.hs = Wired<HeadSimple>();
        simpleTrigger.hs.target.position = new Vector3(-10, 0, 0);
        Frame();
        player.transform.position = trigger.transform.position;
        Frame();
        Assert.True(trigger.hl.activated && simpleTrigger.hs.activated);
        // After one frame inside, the simple head is already at 90 degrees, while the look-at head
        // is only part way, between 40 and 50.
        Assert.InRange(Quaternion.Angle(trigger.hl.transform.rotation, Quaternion.identity), 40, 50);
        Assert.InRange(Quaternion.Angle(simpleTrigger.hs.transform.rotation, Quaternion.identity), 89, 91);
        // Twenty more frames bring the look-at head to 90 degrees.
        for (int i = 0; i < 20; i++) Frame();
        Assert.InRange(Quaternion.Angle(trigger.hl.transform.rotation, Quaternion.identity), 89, 91);
        player.transform.position = Vector3.zero;
        // Leaving clears activated, and 200 frames return both heads to within a degree of their
        // start.
        for (int i = 0; i < 200; i++) Frame();
        Assert.False(trigger.hl.activated || simpleTrigger.hs.activated);
        Assert.True(Quaternion.Angle(trigger.hl.transform.rotation, Quaternion.identity) < 1);
        Assert.True(Quaternion.Angle(simpleTrigger.hs.transform.rotation, Quaternion.identity) < 1);
    }

    [Fact]
    public void MusicAndSoundsPlayAndFade()
    {
        AudioSource song = Make<AudioSource>("Music");
        CheckMusic check = Make<CheckMusic>();
        // CheckMusic finds the source by its object name, Music, and starts it.
        check.songObjectName = "Music";
        check.secondsToFade = 1;
        Frame();
        Assert.True(song.isPlaying && check.isActive);
        check.AnimFadeMusic();
        // With secondsToFade 1, the source is silent and stopped after 1.1 seconds.
        Wait(1.1f);
        Assert.Equal((0f, false), (song.volume, song.isPlaying));

        Player(Vector3.zero);
        FadeTrigger fade = Trigger<FadeTrigger>();
        fade.audioData = new[] { Make<AudioSource>(), Make<AudioSource>() };
        fade.secondsToFade = 0.5f;
        fade.thisCollider = fade.GetComponent<Collider>();
        fade.transform.position = Vector3.zero;
        // After 0.6 seconds the first source is stopped at volume 0, while the second still lies
        // between 0.5 and 0.9.
        Wait(0.6f);
        Assert.Equal((0f, false), (fade.audioData[0].volume, fade.audioData[0].isPlaying));
        Assert.InRange(fade.audioData[1].volume, 0.5f, 0.9f);
        // By 1.2 seconds the second source is also silent, and the trigger's collider is off.
        Wait(0.6f);
        Assert.Equal(0f, fade.audioData[1].volume);
        Assert.False(fade.thisCollider.enabled);

        FadeSound fadeSound = Wired<FadeSound>();
        fadeSound.secondsToFade = 0.5f;
        fadeSound.audioData.Play();
        Wait(0.6f);
        Assert.False(fadeSound.audioData.isPlaying);

        PlayClip clip = Wired<PlayClip>();
        clip.transform.position = new Vector3(3, 0, 0);
        // The clip is played through a new object named One shot audio, the object
        // AudioSource.PlayClipAtPoint creates.
        clip.EventHandlerMethod();
        Assert.Same(clip.clip, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
        SoundInAnimation inAnimation = Wired<SoundInAnimation>();
        inAnimation.PlayAudio();
        SoldiersShooting soldiers = Wired<SoldiersShooting>();
        soldiers.ShootGun();
        soldiers.Bullet2();
        SoldiersShooting2 soldiers2 = Wired<SoldiersShooting2>();
        soldiers2.GunClose2();
        soldiers2.Bullet1_2();
        // Each animation-event method starts its own source.
        Assert.True(inAnimation.m_AudioData.isPlaying && soldiers.shoot.isPlaying && soldiers.bullet2.isPlaying && soldiers2.gunClose.isPlaying && soldiers2.bullet1.isPlaying);
    }

    [Fact]
    public void CrouchingBelowTheWaterLineIsUnderwater()
    {
        GameplayScene scene = GameplayScene.Build();
        Underwater water = scene.underwater;
        water.waterHeight = 1;
        water.normalColor = new Color(1, 1, 1);
        Frame();
        // Holding LeftControl crouches the player to y 0.8, below waterHeight 1, turning on blur,
        // the underwater sound, a 1000 Hz cutoff and fog density 0.1.
        Frame(KeyCode.LeftControl);
        Assert.True(scene.crouch.isCrouching && water.isUnderwater && water.blur.activeSelf && water.underwaterSFX[0].isPlaying);
        Assert.Equal((1000f, 0.1f), (water.m_Filter.cutoffFrequency, RenderSettings.fogDensity));
        Assert.Equal(0.8f, scene.player.transform.position.y, 3);
        // With the key released the player stands again, restoring the 22000 Hz cutoff, fog 0.01
        // and the fog colour from normalColor.
        Frame();
        Assert.False(scene.crouch.isCrouching || water.isUnderwater || water.blur.activeSelf);
        Assert.Equal((22000f, 0.01f, 1f), (water.m_Filter.cutoffFrequency, RenderSettings.fogDensity, RenderSettings.fogColor.r));
        // Placing the player at y 0.5 without crouching does not count as underwater.
        scene.player.transform.position = new Vector3(0, 0.5f, 0);
        Frame();
        Assert.False(water.isUnderwater || water.blur.activeSelf);
    }

    [Fact]
    public void PlayerWalksTurnsAndFreezes()
    {
        GameplayScene scene = GameplayScene.Build();
        Transform player = scene.player.transform;
        // One second of W at 5 units a second moves the player 5 along z.
        Wait(1, KeyCode.W);
        Assert.Equal(5f, player.position.z, 3);
        // Mouse X 45 at XSensitivity 2 turns 90 degrees, so W now moves the player along +x.
        Input.SetAxis("Mouse X", 45);
        Frame();
        Wait(1, KeyCode.W);
        Assert.Equal(5f, player.position.x, 3);
        scene.fpc.m_NoWalking = true;
        // With m_NoWalking set, W no longer moves the player.
        Wait(1, KeyCode.W);
        Assert.Equal(5f, player.position.x, 3);

        NoWalkNoLook freeze = Make<NoWalkNoLook>();
        freeze.fpc = scene.fpc;
        // FreezeTime zeroes timeScale and both sensitivities, so the mouse input leaves the
        // heading on +x.
        freeze.FreezeTime();
        Frame();
        Assert.Equal((0f, 0f, 0f), (Time.timeScale, scene.fpc.m_MouseLook.XSensitivity, scene.fpc.m_MouseLook.YSensitivity));
        Input.SetAxis("Mouse X", 45);
        Frame();
        Assert.Equal(1f, player.forward.x, 3);
        // StartTime restores timeScale 1 and sensitivity 2.
        freeze.StartTime();
        Frame();
        Assert.Equal((1f, 2f), (Time.timeScale, scene.fpc.m_MouseLook.XSensitivity));

        // Looking up past vertical holds the view straight up, and W still walks the way the player faced.
        scene.fpc.m_NoWalking = false;
        // Five frames of Mouse Y 10 at sensitivity 2 ask for 100 degrees, more than straight up.
        for (int i = 0; i < 5; i++)
        {
            Input.SetAxis("Mouse Y", 10);
            Frame();
        }
        Assert.Equal(1f, player.forward.y, 3);
        // Half a second of W adds 2.5 along x, from 5 to 7.5.
        Wait(0.5f, KeyCode.W);
        Assert.Equal(7.5f, player.position.x, 3);
    }
}
