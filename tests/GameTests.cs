using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads scene "Main" as examples/Play builds it and plays it with the commands a player types.
public class GameTests
{
    public GameTests() => Play.Load();

    static PlayerController Player => GameObject.Find("Player").GetComponent<PlayerController>();
    static Vector3 At => GameObject.Find("Player").transform.position;
    static string Hint => GameObject.Find("HintText").GetComponent<Text>().text;

    static void Do(params string[] lines)
    {
        foreach (var line in lines) Play.Do(line);
    }

    // sets the player down where a job begins
    static void PutAt(float x, float y = 0.5f) => GameObject.Find("Player").transform.position = new Vector3(x, y, 0);

    static void AssertFrozen()
    {
        Do("wait 3");
        var x = At.x;
        Do("right 1");
        Assert.Equal(x, At.x);
    }

    [Fact]
    public void KeysMoveAndJumpOnlyFromTheGround()
    {
        Do("right 1");
        Assert.True(At.x > 1);
        var x = At.x;
        Do("left 1");
        Assert.True(At.x < x);
        Do("jump 0.5", "wait 1.3"); // held in the air, it jumps no higher and the player is down again
        Assert.Equal(0.5f, At.y, 2);
        Do("jump 0.1");
        Assert.True(At.y > 1);
        Do("wait 1.5");
        PutAt(6.4f); // walked off the pit's edge, it has no jump left
        Do("right 0.3", "wait 0.2", "jump 0.1");
        Assert.True(At.y < 0.5f);
    }

    [Fact]
    public void TouchButtonsMoveAndJumpThePlayer()
    {
        Do("touch right 1");
        Assert.True(At.x > 1);
        Do("wait 1");
        var x = At.x;
        Do("wait 1");
        Assert.Equal(x, At.x);
        Do("touch jump 0.3");
        Assert.True(At.y > 1);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        var offset = GameObject.Find("Main Camera").transform.position - At;
        Do("right 1", "jump 0.3");
        Assert.Equal((offset + At).ToString(), GameObject.Find("Main Camera").transform.position.ToString());
    }

    [Fact]
    public void HintShowsItsTextWhileThePlayerIsInIt()
    {
        Do("right 1");
        Assert.Equal("Hold right to walk, jump to jump. Lada lives past the pit.", Hint);
        Do("right 1");
        Assert.Equal("", Hint);
    }

    [Fact]
    public void PitAndCubeOfDeathBringThePlayerBackToItsCheckpoint()
    {
        Player.advice = true;
        Do("right 2.5", "wait 4");
        Assert.Equal(0, At.x, 1);
        Assert.False(Player.advice);
        PutAt(40);
        Do("right 0.8");
        Assert.True(At.x < 1);
    }

    [Fact]
    public void LadaGivesAdviceThenOpensTheBlockForTheCoin()
    {
        Do("right 1.5", "right jump 0.3", "wait 1");
        Assert.StartsWith("Lada:", Hint);
        AssertFrozen();
        Do("wait 52");
        Assert.True(Player.advice);
        Do("left 3.5"); // free, and back in her house without the coin: nothing
        Assert.True(At.x < 13);
        Assert.Equal("", Hint);
        PutAt(28, 3); // on the ledge, at the coin
        Do("wait 0.1");
        PutAt(14.5f);
        Do("left 1", "wait 51");
        Assert.False(Player.money);
        Assert.Null(GameObject.Find("Block"));
        Do("right 1");
        Assert.True(At.x > 14);
    }

    [Fact]
    public void BlockStopsThePlayerAndSaysWhy()
    {
        PutAt(32);
        Do("right 2");
        Assert.Equal(34, At.x, 2);
        Assert.Equal("Lada isn't high enough so she won't let you to go here", Hint);
        Do("left 1");
        Assert.Equal("", Hint);
    }

    [Fact]
    public void MechyrTalksOnceThenSetsACheckpoint()
    {
        PutAt(20);
        Do("right 1");
        Assert.StartsWith("膀胱", Hint);
        AssertFrozen();
        Do("wait 35");
        Assert.True(Player.mechyr);
        Assert.Equal(At.x, Player.checkS.Position.x, 1);
        Do("left 1", "right 1", "wait 1");
        Assert.Equal("", Hint);
    }

    [Fact]
    public void CoinGivesMoneyAndACheckpointThatKeepsIt()
    {
        PutAt(25);
        Do("jump 0.3", "right 1");
        Assert.True(Player.money);
        Assert.Null(GameObject.Find("Coin"));
        Assert.Null(GameObject.Find("CoinFace"));
        PutAt(40);
        Do("right 0.8"); // the cube of death
        Assert.True(Player.money);
        Assert.InRange(At.x, 26.5f, 29.5f);
    }

    [Fact]
    public void FlowerIsPickedAndItsTreeGone()
    {
        PutAt(36.5f);
        Do("right 1");
        Assert.True(Player.flower);
        Assert.Null(GameObject.Find("Tree"));
    }

    [Fact]
    public void BeforeMathCheckpointSetsTheCheckpoint()
    {
        PutAt(44.5f);
        Do("right 0.5");
        Assert.Equal(At.x, Player.checkS.Position.x, 0);
    }

    [Fact]
    public void MathewHoldsThePlayerUntilAShotHitsIt()
    {
        PutAt(45);
        Do("right 2", "wait 1");
        Assert.StartsWith("Mathew:", Hint);
        Do("right 5");
        Assert.True(At.x < 62);
        var mathew = GameObject.Find("TriggerMat").GetComponent<MathewScript>();
        Do("wait 15");
        for (var frame = 0; frame < 10 * 50 && mathew.shooting; frame++) Do("wait 0.02");
        Assert.False(mathew.shooting);
        for (var frame = 0; frame < 3 * 50; frame++, Do("wait 0.02")) Assert.Equal("", Hint); // the hit ends the dialog
        Do("left 1");
        Assert.True(At.x < 45);
        Do("wait 10");
        Assert.Equal("", Hint);
        Do("right 2", "wait 1"); // and the player can try again
        Assert.StartsWith("Mathew:", Hint);
    }

    [Fact]
    public void MathewLosesToAPlayerWhoJumpsEveryShot()
    {
        PutAt(45);
        Do("right 2", "wait 1");
        for (var frame = 0; frame < 150 * 50 && GameObject.Find("Mathew") != null; frame++)
            Do(Engine.objects.Any(o => o.name == "Shot(Clone)" && o.transform.position.x - At.x is > 0 and < 2.75f) ? "jump 0.02" : "wait 0.02");
        Assert.Null(GameObject.Find("Mathew"));
        Assert.Equal(At.x, Player.checkS.Position.x, 1);
        Do("right 5");
        Assert.True(At.x > 62);
        Do("left 4", "wait 1"); // back in the trap, Mathew is gone
        Assert.True(At.x < 62);
        Assert.Equal("", Hint);
    }

    [Fact]
    public void ChurchEndsTheGameOnlyWithTheFlower()
    {
        PutAt(68, -1.5f);
        Do("right 1", "wait 40");
        Assert.Equal("", Hint);
        Player.flower = true;
        Do("left 1.5", "right 1.5", "wait 40");
        Assert.Equal("Now you can press restart the game or close it by pressing 'Alt + F4'.", Hint);
        Assert.NotNull(GameObject.Find("RestartButton"));
    }

    [Fact]
    public void RestartLoadsAFreshSceneOnlyWhenShown()
    {
        Do("right 1", "click restart");
        Assert.True(At.x > 1);
        Player.money = true;
        Player.RestartPossible();
        Do("click restart");
        Assert.Equal(0, At.x, 2);
        Assert.False(Player.money);
        Assert.Null(GameObject.Find("RestartButton"));
    }

    [Fact]
    public void MusicButtonTogglesTheMusicAndItsLabel()
    {
        var button = GameObject.Find("MusicButton");
        Do("click music");
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Music on", button.GetComponent<Text>().text);
        Do("click music");
        Assert.False(button.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Music off", button.GetComponent<Text>().text);
    }

    [Fact]
    public void UnreadableLinesAreSkipped()
    {
        var time = Time.time;
        Do("fly 2", "right", "touch up 1");
        Assert.Equal(time, Time.time);
    }
}
