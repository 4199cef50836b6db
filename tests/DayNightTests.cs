/*
 * Checks the day-night cycle on a loaded Scene. The sun's angle sets the light's intensity, colour
 * and ambient light, and at night the tavern lamps and party citizens switch on. The citizens then
 * walk to their spots and take turns dancing. Night tilts the sun to 5 degrees, Spot reads the
 * partyPosition transforms by reflection, and RunUntil steps frames until a condition holds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class DayNightTests
{
    Scene scene = Scene.Load();

    static void RunUntil(Func<bool> done)
    {
        // At most 10000 frames are stepped, and the assertion after the loop fails the test if the
        // condition never became true.
        for (int frame = 0; frame < 10000 && !done(); frame++)
            Host.Frame();
        Assert.True(done());
    }

    Vector3 Spot(int index)
    {
        // Spot counts from zero while the fields are numbered from one, so index 0 reads
        // partyPosition1.
        return ((Transform)typeof(TavernLights).GetField("partyPosition" + (index + 1)).GetValue(scene.tavern)).position;
    }

    void Night()
    {
        scene.sun.transform.rotation = Quaternion.Euler(5, 0, 0);
    }

    [Fact]
    public void SunDrivesLightColourAndAmbientFromItsAngle()
    {
        Light light = scene.game.SunLight;
        Vector3 forward = light.transform.forward;
        Host.Frame();
        // The light's intensity is 0.6 times the clamped dot of its forward with straight down.
        // The same dot picks the gradient colour, which the ambient light must equal.
        float dot = Mathf.Clamp01(Vector3.Dot(forward, Vector3.down));
        Assert.Equal(0.6f * dot, light.intensity, 5);
        Assert.Equal(scene.sun.nightdayColor.Evaluate(dot), light.color);
        Assert.Equal(light.color, RenderSettings.ambientLight);
        Assert.NotEqual(forward, light.transform.forward);

        // Below the horizon it stops turning, and the direction flips.
        light.transform.rotation = Quaternion.Euler(-30, 0, 0);
        forward = light.transform.forward;
        // The first frame below the horizon gives zero intensity and leaves the direction
        // unturned; the following frame gives 0.3.
        Host.Frame();
        Assert.Equal(0, light.intensity);
        Assert.Equal(forward, light.transform.forward);
        Host.Frame();
        Assert.Equal(0.3f, light.intensity, 5);

        // At sunrise the other side sets, and the sun takes over again.
        light.transform.rotation = Quaternion.Euler(30, 0, 0);
        Host.Frame();
        Host.Frame();
        Assert.Equal(0.3f, light.intensity, 5);

        // With DayNightOn off, the light returns to a fixed 0.6 intensity and a white ambient
        // light.
        scene.sun.DayNightOn = false;
        Host.Frame();
        Assert.Equal(0.6f, light.intensity);
        Assert.Equal(Color.white, RenderSettings.ambientLight);
    }

    [Fact]
    public void LampsAndPartyFollowTheSunEveryThirtySeconds()
    {
        TavernLights tavern = scene.tavern;
        Night();
        // The tavern reacts only on a thirty-second tick, so nothing is lit at 29.9 s, while lamps
        // and party are both active at 30.1 s.
        Host.Run(29.9f);
        Assert.False(tavern.Lamps.activeSelf);
        Host.Run(0.2f);
        Assert.True(tavern.Lamps.activeSelf && tavern.PartyPeople.activeSelf);
        Assert.All(scene.party, citizen => Assert.True(citizen.GetBool("Walking")));

        Host.Run(3);
        for (int i = 0; i < 10; i++)
        {
            NavMeshAgent agent = scene.party[i].GetComponent<NavMeshAgent>();
            Assert.Equal(Spot(i), agent.destination);
            Assert.True(agent.remainingDistance <= 1 && !scene.party[i].GetBool("Walking"));
            Vector3 toCentre = tavern.partyPositionCenter.position - agent.transform.position;
            // A dot with the unit forward above 0.9 times the distance means each citizen faces
            // the centre within about 26 degrees.
            Assert.True(Vector3.Dot(agent.transform.forward, toCentre) > 0.9f * toCentre.magnitude);
        }

        scene.sun.DayNightOn = false;
        Host.Run(30);
        Assert.False(tavern.Lamps.activeSelf || tavern.PartyPeople.activeSelf);
    }

    [Fact]
    public void DancersTakeTurnsInTheCentreAndWalkBackToTheirSpot()
    {
        Night();
        Transform centre = scene.tavern.partyPositionCenter;
        for (int dancer = 6; dancer <= 7; dancer++)
        {
            Animator citizen = scene.party[dancer];
            NavMeshAgent agent = citizen.GetComponent<NavMeshAgent>();
            Vector3 spot = Spot(dancer);
            // Dancers 6 and 7 are checked one after the other. Each must reach the centre with one
            // of Dance1 to Dance7 set, then walk back and stop within 0.3 units of its spot.
            RunUntil(() => Enumerable.Range(1, 7).Any(n => citizen.GetBool("Dance" + n)));
            Assert.True(Vector3.Distance(agent.transform.position, centre.position) < 0.4f);

            RunUntil(() => agent.destination.Equals(spot) && Vector3.Distance(agent.transform.position, spot) > 1);
            Assert.True(citizen.GetBool("Walking"));
            RunUntil(() => !citizen.GetBool("Walking"));
            Assert.True(Vector3.Distance(agent.transform.position, spot) <= 0.3f);
        }
    }
}
