/*
 * xUnit tests that drive the game through the same Build and Step as the program, one Frame call
 * per frame with the given keys held. NewRun clears the quit flag, which is static and would
 * otherwise carry over from an earlier test. It then installs Build, queues scene 0 and steps
 * once. The tests check running speed, camera and terrain following, cactus spacing and recycling,
 * jumping, slamming, landing, and the game-over scene with its restart and quit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static void Frame(params KeyCode[] keys)
    {
        Input.keys = keys.ToHashSet();
        GameObject.Step();
    }

    static Movements NewRun()
    {
        Application.quit = false;
        SceneManager.build = Program.Build;
        SceneManager.LoadScene(0);
        // This frame builds the scene and runs Start on every object, then one physics pass and
        // Update. Index 0 is the player because it is created first.
        Frame();
        return GameObject.all[0].GetComponent<Movements>();
    }

    [Fact]
    public void PlayerRunsEverFasterWithCameraAndGroundUntilEscape()
    {
        Movements movements = NewRun();
        Transform player = movements.player;
        float x = player.position.x, speed = movements.speed;
        Frame();
        // One frame of 1/60 s should move x by speed / 60 and raise speed by increment / 60.
        Assert.Equal(x + speed / 60, player.position.x, 4);
        Assert.Equal(speed + movements.increment / 60, movements.speed, 6);
        Assert.Equal(player.position.x, movements.cam.position.x);
        // The terrain is expected to stay 10 behind the player.
        Assert.Equal(player.position.x - 10, movements.terrainCollider.transform.position.x, 4);
        Frame(KeyCode.Escape);
        Assert.True(Application.quit);
    }

    [Fact]
    public void CactiAreLaidOutInOrderAndRecycledAhead()
    {
        NewRun();
        // Build creates Player, Camera, Terrain and then Map, so index 3 is the map.
        Transform[] cactus = GameObject.all[3].GetComponent<MapGeneration>().cactus;
        for (int i = 1; i < 4; i++)
            Assert.InRange(cactus[i].position.x - cactus[i - 1].position.x, 7.8125f, 21f);
        float farthest = cactus[3].position.x;
        // Moving a cactus behind the player at x 0 should make it reappear past the farthest
        // cactus, within the same gap range.
        cactus[0].position = new Vector3(-13f, 1f, 0f);
        Frame();
        Assert.InRange(cactus[0].position.x - farthest, 7.8125f, 21f);
    }

    [Fact]
    public void SpaceJumpsFromTheGroundOnlyFallsFasterAndLands()
    {
        Rigidbody body = NewRun().rb;
        Frame(KeyCode.Space);
        // A second Space while airborne must not add another jump.
        Frame(KeyCode.Space);
        Assert.True(body.velocity.y < 8);
        while (body.velocity.y > 0)
            Frame();
        float velocity = body.velocity.y;
        Frame();
        // Falling speed is expected to grow by 10.81 / 60 per frame, which is 1/60 more than the
        // stub's 9.81 / 60 gravity.
        Assert.Equal(-10.81f / 60, body.velocity.y - velocity, 4);
        for (int i = 0; i < 60; i++)
            Frame();
        // The stub snaps a landing body to the top of the terrain, which is y 1.
        Assert.Equal(1f, body.transform.position.y);
    }

    [Fact]
    public void LeftShiftSlamsInTheAirOnly()
    {
        Rigidbody body = NewRun().rb;
        Frame(KeyCode.LeftShift);
        // LeftShift on the ground leaves the velocity at 0.
        Assert.Equal(0f, body.velocity.y);
        Frame(KeyCode.Space);
        Frame(KeyCode.LeftShift);
        Frame();
        Frame();
        Assert.Equal(1f, body.transform.position.y);
    }

    [Fact]
    public void CactusHitShowsGameOverWhereSpaceRestartsAndEscapeQuits()
    {
        NewRun();
        // 600 frames are 10 seconds of stub time, by which point the player is expected to have
        // hit a cactus.
        for (int i = 0; i < 600; i++)
            Frame();
        Assert.Equal("GameOver", GameObject.all.Single().name);
        Frame(KeyCode.Escape);
        Assert.True(Application.quit);
        // The Space frame only queues the load. The next Frame builds the new run and updates it
        // once, so the new player sits at 2/60.
        Frame(KeyCode.Space);
        Frame();
        Assert.Equal(2f / 60, GameObject.all[0].transform.position.x, 4);
    }
}
