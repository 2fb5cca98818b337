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
        Assert.Equal(x + speed / 60, player.position.x, 4);
        Assert.Equal(speed + movements.increment, movements.speed, 6);
        Assert.Equal(player.position.x, movements.cam.position.x);
        Assert.Equal(player.position.x - 10, movements.terrainCollider.transform.position.x, 4);
        Frame(KeyCode.Escape);
        Assert.True(Application.quit);
    }

    [Fact]
    public void CactiAreLaidOutInOrderAndRecycledAhead()
    {
        NewRun();
        Transform[] cactus = GameObject.all[3].GetComponent<MapGeneration>().cactus;
        for (int i = 1; i < 4; i++)
            Assert.InRange(cactus[i].position.x - cactus[i - 1].position.x, 7.8125f, 21f);
        float farthest = cactus[3].position.x;
        cactus[0].position = new Vector3(-13f, 1f, 0f);
        Frame();
        Assert.InRange(cactus[0].position.x - farthest, 7.8125f, 21f);
    }
}
