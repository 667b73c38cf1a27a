/*
 * Drives a new Game through the same text commands that the console reads and checks its public
 * fields, panels and PlayerPrefs afterwards. Timings rest on the Game's 0.02 s frames, so each
 * wait runs seconds divided by 0.02 frames, rounded. Windows such as 4.9 and 5.1 s leave room for
 * that rounding.
 */
using UnityEngine;
using Xunit;

// One class, since PlayerPrefs, Time and Cursor are static: each test gets a new scene.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so this constructor and its Game run again
    /// every time.
    /// </summary>
    readonly Game game;

    public GameTests()
    {
        // Cleared before the Game is built, so keys such as onEnemy and onWell that an earlier
        // test set read 0 again.
        PlayerPrefs.DeleteAll();
        Cursor.lockState = CursorLockMode.None;
        game = new Game();
    }

    float Height => game.Field.Plant_corn.transform.localScale.y;

    [Fact]
    public void BuyCornSpendsFiftyCoinsAndPlants()
    {
        game.Do("click buy");
        // The price is 50 of the 100 starting coins set in Game.
        Assert.Equal(50, game.Resources.COINS);
        Assert.False(game.Plants.Panel_Shop.activeSelf);
        Assert.True(game.Field.Plant_corn.activeSelf);
    }

    [Fact]
    public void BuyCornWithTooFewCoinsDoesNothing()
    {
        // One coin below the 50 that the test above spends.
        game.Resources.COINS = 49;
        game.Do("click buy");
        Assert.Equal(49, game.Resources.COINS);
        Assert.False(game.Field.Plant_corn.activeSelf);
    }

    [Fact]
    public void CornGrowsUntilMaxTimeThenCanBeCollected()
    {
        game.Do("click buy");
        // The test expects the height past 0.6 at 30 s and no collect panel yet; 30 + 30.1 = 60.1
        // s then passes MaxTime 60.
        game.Do("wait 30");
        Assert.True(Height > 0.6f);
        Assert.False(game.Plants.Panel_CollectPlants.activeSelf);
        game.Do("wait 30.1");
        Assert.True(game.Plants.Panel_CollectPlants.activeSelf);
    }

    [Fact]
    public void CollectAddsCornAndResetsThePlant()
    {
        game.Do("click buy");
        game.Do("wait 61");
        game.Do("click collect");
        Assert.Equal(5, game.Resources.CORN);
        Assert.False(game.Field.Plant_corn.activeSelf);
        // An exact float match with the 0.59 base that Game sets.
        Assert.Equal(0.59f, Height);
        Assert.True(game.Plants.Panel_Shop.activeSelf);
        Assert.False(game.Plants.Panel_CollectPlants.activeSelf);
    }

    [Fact]
    public void SellTradesOneCornAtThePrice()
    {
        game.Do("click sell");
        // With no corn, the first sell keeps coins at 100 but still writes the price text.
        Assert.Equal(100, game.Resources.COINS);
        int price = game.Market.CurrentResources;
        Assert.InRange(price, 5, 30);
        Assert.Equal("1 Corn = " + price + " Coins", game.Market.txt_transfer.text);
        game.Resources.CORN = 1;
        game.Do("click sell");
        Assert.Equal(0, game.Resources.CORN);
        Assert.Equal(100 + price, game.Resources.COINS);
        game.Do("wait 10");
        Assert.InRange(game.Market.CurrentResources, 2, 20);
    }

    [Fact]
    public void WorkerPatrolsThePoints()
    {
        game.Do("press Alpha1");
        GameObject worker = game.Workers[0];
        Point_LIST patrol = worker.GetComponent<Point_LIST>();
        // Alpha1 ran one frame and the waits follow it; at 3.5 speed a worker moves 0.07 per
        // frame, so the 7.9 to 8 window is under two frames wide.
        game.Do("wait 2.9");
        Assert.Equal(0, patrol.i);
        game.Do("wait 3.2");
        Assert.Equal(1, patrol.i);
        Assert.InRange(worker.transform.position.x, 7.9f, 8f);
        // With patrol.i at 5 and the worker at x=50, where points[5] stands, the test expects
        // patrol.i to read 0 and x to drop.
        patrol.i = 5;
        worker.transform.position = new Vector3(50, 0, 0);
        game.Do("wait 3.1");
        Assert.Equal(0, patrol.i);
        Assert.True(worker.transform.position.x < 50);
    }

    [Fact]
    public void WaveHandsControlToThePlayer()
    {
        game.Do("press Alpha1");
        game.Do("wait 5");
        // The slider starts at 100 in Game; one Numlock is expected to take it to 48 and a second
        // to hand over control.
        Assert.Equal(98, game.Wave.slider_wave.value);
        game.Do("press Numlock");
        Assert.Equal(48, game.Wave.slider_wave.value);
        Assert.False(game.Pause.onControlPlayer);
        game.Do("press Numlock");
        Assert.True(game.Pause.onControlPlayer);
        Assert.True(game.Wave.Player_obj.activeSelf && game.Wave.Animals.activeSelf);
        Assert.True(game.Wave.Panel_Wave.GetComponent<Animator>().enabled);
        Assert.False(game.Wave.Camera_obj.activeSelf || game.Field.gameObject.activeSelf || game.Market.txt_transfer.gameObject.activeSelf);
        // This reads 1 only if the wave set it, since the constructor cleared PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("onEnemy"));
        Assert.Null(game.Workers[0].GetComponent<Point_LIST>());
    }

    [Fact]
    public void SandboxKeysBringWorkersAndEnemies()
    {
        for (int key = 1; key <= 7; key++)
        {
            // Each key gets its own frame, because GetKeyDown reports one key per frame.
            game.Do("press Alpha" + key);
        }
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.All(game.Workers, worker => Assert.True(worker.activeSelf));
        Assert.All(game.Enemies, enemy => Assert.True(enemy.activeSelf));
    }

    [Fact]
    public void EnemyHidesAfterFiveSecondsEachTime()
    {
        GameObject enemy = game.Enemies[0];
        game.Do("press Alpha5");
        game.Do("wait 4.9");
        Assert.True(enemy.activeSelf);
        game.Do("wait 0.2");
        Assert.False(enemy.activeSelf);
        // A second press must restart the five seconds, so the enemy still shows 4.9 s later.
        game.Do("press Alpha5");
        game.Do("wait 4.9");
        Assert.True(enemy.activeSelf);
    }

    [Fact]
    public void WellCutsMaxTimeOnceAndGrowsFaster()
    {
        game.Do("click well");
        Assert.Equal(50, game.Field.MaxTime);
        game.Do("wait 1.1");
        Assert.Equal(0, PlayerPrefs.GetInt("onWell"));
        game.Do("click well");
        Assert.Equal(50, game.Field.MaxTime);
        game.Do("click buy");
        game.Do("wait 1");
        // 0.59 + 51 × 0.0004 = 0.6104, which the height must pass after 50 frames.
        Assert.True(Height > 0.59f + 51 * 0.0004f);
    }
}
