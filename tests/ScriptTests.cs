/*
 * Scene scripts are tested one at a time: most are created with Script and triggered with Enter
 * from an object carrying a given tag, and time is advanced with Game.Run or Engine.Frame. The
 * tests cover gates, cutscenes, end and traffic triggers, trolley starts, walking passengers and a
 * pedestrian. They also cover the standard-assets follow camera, timed activator and destructor,
 * and the minimap.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class ScriptTests : EngineTest
{
    [Fact]
    public void GatesOpenOnTheFirstEntryOnly()
    {
        var gate = (GateAnimation)Script(typeof(GateAnimation));
        var other = (gate2)Script(typeof(gate2));
        // Animators are added to both gates' objects so that each one's enabled flag shows whether
        // it opened.
        var animators = new[] { gate.gate1, gate.gate2, other.gate1, other.ae }.Select(g => g.AddComponent<Animator>()).ToArray();
        // The first round expects every animator enabled. The second disables them and expects
        // none to come back on, so each gate acts only on its first entry.
        foreach (var open in new[] { true, false })
        {
            foreach (var animator in animators)
                animator.enabled = false;
            // gate2 ignores a Player entry (its first animator stays off) and opens for newplayer.
            Enter(other, "Player");
            Assert.False(animators[2].enabled);
            Enter(gate, "Player");
            Enter(other, "newplayer");
            Assert.All(animators, animator => Assert.Equal(open, animator.enabled));
        }
    }

    /// <summary>
    /// Each row gives the script, its goods tag, when the blackout shows, and when it ends and the
    /// goods appear.
    /// </summary>
    [Theory]
    [InlineData(typeof(croptregger), "Cropson", 5, 8)]
    [InlineData(typeof(lvleanimation), "level3goods", 3, 5)]
    [InlineData(typeof(tablescript), "table", 2, 3)]
    [InlineData(typeof(towarcube), "tower", 2, 3)]
    public void CutscenesHoldThePlayerThroughTheBlackout(Type type, string tag, float blackout, float swap)
    {
        // The player body is a Player-tagged Rigidbody whose isKinematic flag shows whether the
        // cutscene is holding it.
        var body = new GameObject("bus", typeof(Rigidbody)) { tag = "Player" }.GetComponent<Rigidbody>();
        var goods = new GameObject(tag) { tag = tag };
        // A hidden child of the tagged goods object shows whether the swap has happened.
        var shown = new GameObject("goods");
        shown.transform.SetParent(goods.transform);
        shown.SetActive(false);
        var scene = Script(type, "camoff", "cropoff", "crop2", "arrowoff", "blackoutoff");
        // An Animator is added to the bulldozer only for scripts that have one.
        if (Game.objects.ContainsKey("bulldozer"))
            O("bulldozer").AddComponent<Animator>();
        // The cutscene camera counts as on only if a camon object exists and is active, so scripts
        // without one still pass.
        bool cutsceneCamera() => Game.objects.ContainsKey("camon") && O("camon").activeSelf;

        Enter(scene, "Player");
        // On entry the body is held and the blackout is not shown yet; the cutscene camera is on
        // only where there is one.
        Assert.True(body.isKinematic && !O("blackout").activeSelf && cutsceneCamera() == Game.objects.ContainsKey("camon"));
        Game.Run(blackout);
        Assert.True(body.isKinematic && O("blackout").activeSelf && !shown.activeSelf);
        // Running the rest of the time, for example 8 - 5 = 3 seconds for croptregger, releases
        // the body, hides the blackout and camera, and reveals the goods.
        Game.Run(swap - blackout);
        Assert.False(body.isKinematic || O("blackout").activeSelf || !shown.activeSelf || cutsceneCamera());
        // A second entry must not hold the body again.
        Enter(scene, "Player");
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void EndZoneOpensThePanelWhenThePlayerEnters()
    {
        var end = (endpoint)Script(typeof(endpoint));
        // A road-tagged entry is ignored; only Player opens the panel.
        Enter(end, "road");
        Assert.False(end.levelCompletePanel.activeSelf);
        Enter(end, "Player");
        Assert.True(end.levelCompletePanel.activeSelf);
    }

    [Fact]
    public void TrafficCarAppearsOnTheFirstEntryOnly()
    {
        var traffic = (traffictriger)Script(typeof(traffictriger));
        Enter(traffic, "road");
        Assert.False(traffic.car.activeSelf);
        Enter(traffic, "Player");
        Assert.True(traffic.car.activeSelf);
        // The car is hidden and entered again to check that it is not shown a second time.
        traffic.car.SetActive(false);
        Enter(traffic, "Player");
        Assert.False(traffic.car.activeSelf);
    }

    /// <summary>
    /// Each row gives the script, the trigger tag, and the objects expected active and hidden after
    /// one OnTriggerStay.
    /// </summary>
    [Theory]
    [InlineData(typeof(trolly), "trallystart", "player startcam arrow2", "startplayer Starttraly offcam ring arrow1")]
    [InlineData(typeof(trolly), "tralltysart2", "player2 startcam arrow2", "startplayer2 Starttraly offcam ring arrow1")]
    [InlineData(typeof(herwesterscript), "trallystart", "player startcam map1", "startplayer Starttraly offcam ring")]
    [InlineData(typeof(herwesterscript), "tralltysart2", "player2 startcam map2", "startplayer2 Starttraly offcam ring map1")]
    public void TrolleyStartSwapsToTheActivePlayer(Type type, string tag, string shown, string hidden)
    {
        // map1 is added to the created objects so that it exists in every row, including those
        // that expect it shown.
        var start = Script(type, hidden.Split(' ').Append("map1").ToArray());
        Enter(start, tag, "OnTriggerStay");
        Assert.All(shown.Split(' '), name => Assert.True(O(name).activeSelf, name));
        Assert.All(hidden.Split(' '), name => Assert.False(O(name).activeSelf, name));
    }

    [Theory]
    [InlineData(typeof(larkiAnimation), "pssngr1")]
    [InlineData(typeof(larkiAnimation), "pssngr2")]
    [InlineData(typeof(larkiAnimation1), "pssngr3")]
    [InlineData(typeof(LarkiAnimation2), "pssngr2")]
    [InlineData(typeof(larkiAnimationFOr1), "pssngr1")]
    [InlineData(typeof(larkiAnimationFOr2), "pssngr3")]
    [InlineData(typeof(uternyKiLarki), null)]
    public void WalkersWalkWhileTheirPassengerFlagIsSet(Type type, string flag)
    {
        // The three static flags are cleared first because static fields keep their values between
        // tests.
        PlayerCode.pssngr1 = PlayerCode.pssngr2 = PlayerCode.pssngr3 = false;
        var walker = Game.Place("walker", Vector3.zero, 90, typeof(Animation), type);
        Engine.Frame(0.02f);
        // Without a flag (uternyKiLarki), the walker animates from the first frame; the others
        // start only once their flag is set.
        Assert.Equal(flag == null, walker.GetComponent<Animation>().isPlaying);
        if (flag != null)
            typeof(PlayerCode).GetField(flag).SetValue(null, true);
        Engine.Frame(0.02f);
        Assert.True(walker.GetComponent<Animation>().isPlaying);
        // The walker that moves on both frames ends at 0.12 on x, twice the 0.06 of those that
        // start on the second frame.
        Assert.Equal(flag == null ? "(0.12, 0.00, 0.00)" : "(0.06, 0.00, 0.00)", walker.transform.position.ToString());
    }

    [Fact]
    public void AnimationTestKeepsItsAnimationPlaying()
    {
        var animation = new GameObject("animated", typeof(Animation), typeof(animatiorTesting)).GetComponent<Animation>();
        Engine.Frame(0.02f);
        Assert.True(animation.isPlaying && animation.playAutomatically);
    }

    [Fact]
    public void PedestrianFreezesItsRotationAndDrivesItsAnimator()
    {
        var pedestrian = new GameObject("pedestrian", typeof(Rigidbody), typeof(Animator), typeof(PedestrianController));
        // A direction of 0.5 must give 22.5 on the animator's Direction after one frame, with
        // Speed staying 0.
        pedestrian.GetComponent<PedestrianController>().direction = 0.5f;
        Engine.Frame(0.02f);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, pedestrian.GetComponent<Rigidbody>().constraints);
        Assert.Equal(22.5f, pedestrian.GetComponent<Animator>().GetFloat("Direction"));
        Assert.Equal(0, pedestrian.GetComponent<Animator>().GetFloat("Speed"));
    }

    [Fact]
    public void FollowCameraTrailsTheTargetAndLooksAtIt()
    {
        // The target stands at (10, 2, 0) turned 90 degrees; a damping of 5 over a 0.1 frame gives
        // the half-way position checked below.
        var target = Game.Place("target", new Vector3(10, 2, 0), 90);
        var camera = new GameObject("camera", typeof(SmoothFollow));
        var follow = camera.GetComponent<SmoothFollow>();
        Set(follow, "target", target.transform);
        Set(follow, "rotationDamping", 5f);
        Set(follow, "heightDamping", 5f);
        Engine.Frame(0.1f);
        // Half way: yaw 45 of 90, height 3.5 of 7, 10 behind the target.
        Assert.Equal("(2.93, 3.50, -7.07)", camera.transform.position.ToString());
        Assert.Equal((target.transform.position - camera.transform.position).normalized.ToString(), (camera.transform.rotation * Vector3.forward).ToString());
    }

    [Fact]
    public void TimedActivatorActsOnEachEntryAfterItsDelay()
    {
        Load("level");
        int loads = 0;
        // Scene loads are counted to check that the reload entry fires exactly once.
        SceneManager.sceneLoaded += (scene, mode) => loads++;
        var (on, off, gone) = (new GameObject("on"), new GameObject("off"), new GameObject("gone"));
        on.SetActive(false);
        var activator = new GameObject("activator").AddComponent<TimedObjectActivator>();
        TimedObjectActivator.Entry Entry(GameObject target, TimedObjectActivator.Action action, float delay) =>
            new TimedObjectActivator.Entry { target = target, action = action, delay = delay };
        // Three entries act at 1 second and the reload at 2; the checks at 0.9, 1.1 and 2.1
        // seconds fall on either side of these times.
        activator.entries.entries = new[]
        {
            Entry(on, TimedObjectActivator.Action.Activate, 1), Entry(off, TimedObjectActivator.Action.Deactivate, 1),
            Entry(gone, TimedObjectActivator.Action.Destroy, 1), Entry(null, TimedObjectActivator.Action.ReloadLevel, 2),
        };
        Game.Run(0.9f);
        Assert.True(!on.activeSelf && off.activeSelf && gone);
        Game.Run(0.2f);
        Assert.True(on.activeSelf && !off.activeSelf && !gone && loads == 0);
        Game.Run(1);
        // After the reload the activator is destroyed and the active scene is still level.
        Assert.True(loads == 1 && !activator && SceneManager.GetActiveScene().name == "level");
    }

    [Fact]
    public void TimedDestructorDestroysAfterItsTimeoutDetachingChildrenWhenSet()
    {
        var (kept, lost) = (new GameObject("kept"), new GameObject("lost"));
        var detaching = new GameObject("detaching", typeof(TimedObjectDestructor));
        var plain = new GameObject("plain", typeof(TimedObjectDestructor));
        // Only the detaching destructor has m_DetachChildren set, so its child survives while the
        // plain one's child is destroyed with it.
        Set(detaching.GetComponent<TimedObjectDestructor>(), "m_DetachChildren", true);
        kept.transform.SetParent(detaching.transform);
        lost.transform.SetParent(plain.transform);
        // Both destructors are expected to go between 0.9 and 1.1 seconds.
        Game.Run(0.9f);
        Assert.True(detaching && plain && kept && lost);
        Game.Run(0.2f);
        Assert.True(!detaching && !plain && kept && kept.activeInHierarchy && !lost);
    }

    [Fact]
    public void MinimapShowsActiveMarkersWithinItsRadiusAndTurnsTheArrow()
    {
        // The player is at (100, 0, 100) facing 90 degrees, with a radar range of 100 and a 200 by
        // 100 inner map.
        var player = Game.Place("player", new Vector3(100, 0, 100), 90);
        var map = new GameObject("minimap").AddComponent<MapCanvasController>();
        map.playerTransform = player.transform;
        map.radarDistance = 100;
        map.innerMap = new GameObject("inner", typeof(RectTransform), typeof(Image), typeof(InnerMap)).GetComponent<InnerMap>();
        map.innerMap.InnerMapRect.sizeDelta = new Vector2(200, 100);
        map.markerGroup = new GameObject("group", typeof(RectTransform), typeof(MarkerGroup)).GetComponent<MarkerGroup>();
        map.mapArrow = new GameObject("arrow", typeof(RectTransform), typeof(Image), typeof(MapArrow)).GetComponent<MapArrow>();
        MapMarker Marker(float x, float z, bool active)
        {
            var marker = Game.Place("stop", new Vector3(x, 0, z), 0, typeof(MapMarker)).GetComponent<MapMarker>();
            marker.isActive = active;
            marker.markerImage = new GameObject("image", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
            return marker;
        }
        // The markers lie at offsets (20, 40) and (300, 400) from the player, plus one inactive
        // marker. The first maps to (10, 20), half its offset; the far one, 500 away, lands at
        // (30, 40), 50 along the same heading.
        map.markers = new[] { Marker(120, 140, true), Marker(400, 500, true), Marker(110, 100, false) };
        Engine.Frame(0.02f);
        Assert.Equal("(10.00, 20.00, 0.00)", map.markers[0].markerImage.transform.localPosition.ToString());
        Assert.Equal("(30.00, 40.00, 0.00)", map.markers[1].markerImage.transform.localPosition.ToString());
        // Both active markers stay enabled, the far one included; the inactive one is disabled.
        Assert.Equal(new[] { true, true, false }, map.markers.Select(marker => marker.markerImage.enabled));
        // The arrow's z angle is 270 for the player's 90-degree heading.
        Assert.Equal(270, map.mapArrow.ArrowRect.eulerAngles.z, 2);
    }
}
