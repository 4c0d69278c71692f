using System;
using UnityEngine;
using Xunit;

public class EngineJobsTests : SceneTest
{
    [Fact]
    public void BillboardFacesAwayFromTheCamera()
    {
        Add<Camera>("Camera").transform.position = new Vector3(1, 2, 3);
        var billboard = Add<Billboard>("Billboard");
        billboard.transform.position = new Vector3(4, 6, 3);

        StandIn.Frame(0.1f);

        // The billboard minus the camera is (3, 4, 0), of length 5, so facing away from the camera
        // gives (0.6, 0.8, 0).
        Assert.Equal(0.6f, billboard.transform.forward.x, 4);
        Assert.Equal(0.8f, billboard.transform.forward.y, 4);
        Assert.Equal(0f, billboard.transform.forward.z, 4);
    }

    [Fact]
    public void ExplosionPushesBodiesInItsRadiusAfterTheDelay()
    {
        var near = Add<Rigidbody>("Near");
        near.gameObject.AddComponent<Collider>();
        near.transform.position = new Vector3(2, 0, 0);
        var far = Add<Rigidbody>("Far");
        far.gameObject.AddComponent<Collider>();
        far.transform.position = new Vector3(0, 0, 10);

        ExplosionUtils.DoExplosion(Vector3.zero, 10f, 5f, 0.5f);
        // After one 0.3 s frame, nothing has moved yet; after a second frame, the body at x 2
        // moves along +x, while the one 10 away stays still.
        StandIn.Frame(0.3f);
        Assert.Equal(0f, near.velocity.magnitude);

        StandIn.Frame(0.3f);
        Assert.True(near.velocity.x > 0);
        Assert.Equal(0f, near.velocity.y);
        Assert.Equal(0f, far.velocity.magnitude);
    }

    [Fact]
    public void FootstepPlaysOneOfItsClips()
    {
        var footstep = Add<Footstep>("Feet");
        footstep.asource = footstep.gameObject.AddComponent<AudioSource>();
        footstep.clips = new[] { new AudioClip(), new AudioClip() };

        footstep.DoFootstep();

        Assert.Contains(footstep.asource.clip, footstep.clips);
        Assert.True(footstep.asource.isPlaying);
    }

    [Fact]
    public void PitchShifterPicksAPitchInItsRangeAtStart()
    {
        var shifter = Add<PitchShifter>("Voice");
        shifter.asource = shifter.gameObject.AddComponent<AudioSource>();
        shifter.pitch = new Vector2(0.5f, 0.6f);

        StandIn.Frame(0.1f);

        // InRange includes both ends, matching the 0.5 and 0.6 set on the shifter.
        Assert.InRange(shifter.asource.pitch, 0.5f, 0.6f);
    }
}
