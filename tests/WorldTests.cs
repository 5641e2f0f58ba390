/*
 * Checks the world of level 1: the AICar's waypoint traffic, how a hit from the player's car stops
 * it, the wheels, pedestrian and camera that follow every frame, and the four parking flags in
 * Constants. Traffic reads Way_Points from the AICar again at each use. The tests move the
 * TargetCar by setting its position and then stepping a frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    static Way_Points Traffic => Find("AICar").GetComponent<Way_Points>();

    [Fact]
    public void TrafficFollowsItsPathAndWaitsForACustomStart()
    {
        PlayLevel(1);
        var targets = new List<string>();
        // Forty seconds of frames, recording each change of target; the first five show the node
        // order and the wrap from Node4 back to Node1.
        for (int i = 0; i < 40 / Frame; i++)
        {
            Engine.Step(Frame);
            if (targets.LastOrDefault() != Traffic.objectToMoveTowards.name) targets.Add(Traffic.objectToMoveTowards.name);
        }
        Assert.Equal(new[] { "Node2", "Node3", "Node4", "Node1", "Node2" }, targets.Take(5));

        // A new path keeps the car standing until a start node is set.
        Traffic.setNewPath(Find("Path").GetComponent<PathWay>());
        Vector3 stopped = Find("AICar").transform.position;
        Wait(1);
        Assert.Equal(stopped, Find("AICar").transform.position);
        Traffic.setCustomStartNode(Find("Node3"));
        // Node3 sits at index 2 of the path.
        Assert.Equal(2, Traffic.currentNodeIndex);
        Wait(1);
        Assert.NotEqual(stopped, Find("AICar").transform.position);

        Traffic.setNewPath(Find("Path").GetComponent<PathWay>());
        stopped = Find("AICar").transform.position;
        // An object that is not in the path falls back to index 0, and the car moves again.
        Traffic.setCustomStartNode(Find("Camera"));
        Assert.Equal(0, Traffic.currentNodeIndex);
        Wait(1);
        Assert.NotEqual(stopped, Find("AICar").transform.position);

        // A path that is not circular keeps its last node as the target.
        Find("Path").GetComponent<PathWay>().isCircular = false;
        Traffic.setCustomStartNode(Find("Node3"));
        Wait(10);
        Assert.Equal("Node4", Traffic.objectToMoveTowards.name);
    }

    [Fact]
    public void OnlyAMinibusHitStopsTraffic()
    {
        PlayLevel(1);
        GameObject car = Find("AICar");
        // A hit with Ground leaves traffic running and all four WheelsRpm parts in place.
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Ground") });
        Engine.Step(Frame);
        Assert.True(Traffic.enabled);
        Assert.Equal(4, car.GetComponentsInChildren<WheelsRpm>().Length);

        // A hit with TargetCar disables Way_Points at once; by the next frame the WheelsRpm parts
        // are gone and the car has not moved.
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("TargetCar") });
        Assert.False(Traffic.enabled);
        Vector3 stopped = car.transform.position;
        Engine.Step(Frame);
        Assert.Empty(car.GetComponentsInChildren<WheelsRpm>());
        Assert.Equal(stopped, car.transform.position);
    }

    [Fact]
    public void WheelsCameraAndPedestrianFollowEachFrame()
    {
        PlayLevel(1);
        Transform wheel = Find("Wheel1").transform, car = Find("TargetCar").transform;
        Vector3 before = wheel.forward;
        Engine.Step(Frame);
        Vector3 after = wheel.forward;
        // The dot product of the wheel's forward vector before and after one frame is cos 100°, so
        // the wheel turns 100° per frame, which is 5000° per second at 50 frames.
        Assert.Equal((float)System.Math.Cos(100 * System.Math.PI / 180), before.x * after.x + before.y * after.y + before.z * after.z, 3);

        Transform walker = Find("Pedestrian").transform;
        float distance = Vector3.Distance(walker.position, car.position);
        Wait(1);
        // The pedestrian closes 1.5 units of distance in one second.
        Assert.Equal(distance - 1.5f, Vector3.Distance(walker.position, car.position), 2);
        Assert.Equal("Move_Walk225", walker.GetComponent<Animation>().clip);

        // With the car at (5, 1, 5) and turned 90°, five seconds let the camera settle at (-1,
        // 2.5, 5), which is 6 units along x and 1.5 above the car.
        car.position = new Vector3(5, 1, 5);
        car.Rotate(0, 90, 0);
        Wait(5);
        Vector3 camera = Find("Camera").transform.position;
        Assert.Equal(-1, camera.x, 1);
        Assert.Equal(2.5f, camera.y, 1);
        Assert.Equal(5, camera.z, 1);
    }

    [Fact]
    public void CornerSensorsFlagParkingSpots()
    {
        PlayLevel(1);
        bool[] Parked() => new[] { Constants.cube1Parked, Constants.cube2Parked, Constants.cube3Parked, Constants.cube4Parked };
        Transform car = Find("TargetCar").transform;
        // At (20, 0) and (0, 100) all four flags are set, and at the origin none are; raising the
        // car to height 300 also sets them all.
        foreach (var (x, z, parked) in new[] { (20f, 0f, true), (0f, 0f, false), (0f, 100f, true) })
        {
            car.position = new Vector3(x, 1, z);
            Engine.Step(Frame);
            Assert.All(Parked(), flag => Assert.Equal(parked, flag));
        }
        car.position = new Vector3(0, 300, 0);
        Engine.Step(Frame);
        Assert.All(Parked(), Assert.True);
    }
}
