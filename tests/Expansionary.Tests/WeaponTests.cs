using UnityEngine;
using Xunit;

public class WeaponTests
{
    [Fact]
    public void Laser_stops_at_what_it_hits_and_lights_the_spot()
    {
        var gun = new GameObject("laser");
        gun.transform.position = new Vector3(1000, 0, 0);
        var lr = gun.AddComponent<LineRenderer>();
        gun.AddComponent<Laser>();
        Engine.Step();
        Assert.Equal(new Vector3(0, 0, 200), lr.GetPosition(1));
        Assert.False(gun.GetComponentInChildren<Light>(true).enabled);

        var wall = new GameObject("wall");
        wall.transform.position = new Vector3(1000, 0, 10);
        wall.AddComponent<BoxCollider>();
        Engine.Step();
        Assert.Equal(9.5f, lr.GetPosition(1).z, 3);
        Light light = gun.GetComponentInChildren<Light>();
        Assert.True(light.enabled);
        Assert.Equal(8f, light.intensity);
        Assert.Equal(new Vector3(1000, 0, 9.5f), light.transform.position);
        Object.DestroyImmediate(wall);
    }
}
