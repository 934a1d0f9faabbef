// Plays the game as the example joins it: its scenes and prefabs, the frame step, held keys and
// clicks, and the scripts of src/.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives one Game through text commands: a key name, several keys in one step, "click"
/// with a button name, and an "xN" suffix that repeats the step over N frames. A bare "xN" or an
/// empty string passes frames with no input. xUnit builds a new instance for every test, so each
/// test starts with its own Game.
/// </summary>
public class GameTests
{
    readonly Game game = new Game(1);

    /// <summary>
    /// The tests read build index 0 as the title, 1 as the menu and 2 as the arena.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// This only looks at root objects of the active scene and needs an exact name match. That is
    /// why spawned prefabs are looked up with their "(Clone)" suffix.
    /// </summary>
    static GameObject[] Roots(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == name).ToArray();

    static float X(GameObject go) => go.transform.position.x;
    static float Y(GameObject go) => go.transform.position.y;

    /// <summary>Opens the arena if it is not open, picks a fighter, puts it at x and y and lets it land.</summary>
    GameObject Spawn(string button, float x = 0, float y = 1.1f)
    {
        // If there is no "spawner" root, the arena is not open yet. It is opened the same way
        // PlayOpensTheArena does it.
        if (Roots("spawner").Length == 0)
        {
            game.Run("Space");
            game.Run("click Play");
        }
        game.Run("click " + button);
        // Single throws if the click made no clone or made more than one.
        var fighter = Roots(button + "(Clone)").Single();
        // The pick places the fighter at a random x (-30 to 30 in PickHides…). Overwriting the
        // position here keeps distances predictable.
        fighter.transform.position = new Vector3(x, y);
        // Thirty frames let a fighter placed at y 1.1 settle to 1.05 on the floor, or at 6.2
        // settle to 6.05 on the platform.
        game.Run("x30");
        return fighter;
    }

    [Fact]
    public void TitleLoadsTheMenuOnSpace()
    {
        game.Run("A x3");
        Assert.Equal(0, Scene);
        game.Run("Space");
        Assert.Equal(1, Scene);
        Assert.Single(Roots("Play"));
    }

    [Fact]
    public void PlayOpensTheArena()
    {
        game.Run("Space");
        game.Run("click Play");
        Assert.Equal(2, Scene);
        Assert.Empty(Roots("Play"));
        Assert.True(Roots("spawnButton1").Single().activeSelf);
    }

    [Fact]
    public void PickHidesThePanelAndTheFighterFallsOntoTheFloor()
    {
        game.Run("Space");
        game.Run("click Play");
        game.Run("click K_1");
        var fighter = Roots("K_1(Clone)").Single();
        Assert.InRange(X(fighter), -30, 30);
        Assert.Equal(1.1f, Y(fighter), 0.001f);
        Assert.False(Roots("spawnButton1").Single().activeSelf);
        Assert.True(Roots("spawnButton2").Single().activeSelf);
        // Once the panel is hidden, clicking the same button returns text starting "no button
        // K_1". The frames still run, because the fighter is found landed afterwards and no second
        // clone exists.
        Assert.StartsWith("no button K_1", game.Run("click K_1 x20"));
        Assert.Equal(1.05f, Y(fighter), 0.01f);
        Assert.Single(Roots("K_1(Clone)"));
    }

    [Theory]
    [InlineData("K_1", "A", "D", "W")]
    [InlineData("T_2", "LeftArrow", "RightArrow", "UpArrow")]
    public void WalkTurnAndJumpOntoThePlatformAbove(string pick, string left, string right, string up)
    {
        var fighter = Spawn(pick);
        game.Run(left + " x50");
        // Fifty frames from x 0 reach -5, so walking moves 0.1 a frame. Ten frames back the other
        // way then give -4. The sign of localScale.x shows which way the fighter faces.
        Assert.Equal(-5, X(fighter), 0.01f);
        Assert.True(fighter.transform.localScale.x < 0);
        game.Run(right + " x10");
        Assert.Equal(-4, X(fighter), 0.01f);
        Assert.True(fighter.transform.localScale.x > 0);
        game.Run(up);
        game.Run("x150");
        Assert.Equal(6.05f, Y(fighter), 0.01f);
    }

    [Theory]
    [InlineData("L_2", "DownArrow")]
    [InlineData("Q_1", "S")]
    public void DropThroughThePlatformToTheFloor(string pick, string down)
    {
        var fighter = Spawn(pick, 0, 6.2f);
        Assert.Equal(6.05f, Y(fighter), 0.01f);
        game.Run(down);
        // One empty step lets the drop start before y is checked against 5.
        game.Run("");
        Assert.True(Y(fighter) < 5);
        game.Run("x100");
        Assert.Equal(1.05f, Y(fighter), 0.01f);
    }

    [Fact]
    public void AimTurnsTheArmWithinItsBounds()
    {
        var arm = Spawn("K_1").GetComponent<arm_ratation>().arm;
        game.Run("I x3");
        // Three frames give 15 degrees, so aiming turns 5 degrees a frame. Thirty more frames stop
        // at the 50-degree bound.
        Assert.Equal(15, arm.transform.localEulerAngles.z, 0.01f);
        game.Run("I x30");
        Assert.Equal(50, arm.transform.localEulerAngles.z, 0.01f);
        arm = Spawn("Q_2", 10).GetComponent<arm_rotation_2>().arm;
        game.Run("Keypad5 x30");
        // localEulerAngles reports the angle in 0..360, so 310 here is the lower bound of -50.
        Assert.Equal(310, arm.transform.localEulerAngles.z, 0.01f);
    }

    [Theory]
    [InlineData("L_1", "J", "L_bullet(1)")]
    [InlineData("Q_2", "Keypad4", "Q_bullet(2)")]
    public void ShotFliesTheWayTheFighterFacesAndExpires(string pick, string fire, string tag)
    {
        Spawn(pick);
        game.Run(fire);
        var shot = Roots(tag + "(Clone)").Single();
        // The shot appears 0.8 ahead of a fighter at x 0. Fifty frames later it is at 5.8, so it
        // moves 0.1 a frame. After 52 more frames it no longer exists.
        Assert.Equal(0.8f, X(shot), 0.01f);
        game.Run("x50");
        Assert.Equal(5.8f, X(shot), 0.01f);
        game.Run("x52");
        Assert.Empty(Roots(tag + "(Clone)"));
    }

    [Theory]
    [InlineData("T_1", "J")]
    [InlineData("T_2", "Keypad4")]
    public void StrikeHoldsTheAttackPointForOneSecond(string pick, string strike)
    {
        var fighter = Spawn(pick);
        // The fighter carries T_attack1 or T_attack2 depending on the player, so whichever one is
        // present supplies the attack point.
        var point = fighter.GetComponent<T_attack1>()?.att_point ?? fighter.GetComponent<T_attack2>().att_point;
        Assert.False(point.activeSelf);
        game.Run(strike);
        Assert.True(point.activeSelf);
        // It is still active after 48 frames and off after 2 more, which is the test's one second.
        game.Run("x48");
        Assert.True(point.activeSelf);
        game.Run("x2");
        Assert.False(point.activeSelf);
    }

    [Theory]
    [InlineData("K_1", "L", "K_boom(1)")]
    [InlineData("K_2", "Keypad6", "K_boom(2)")]
    public void BoomFliesTowardThePoint(string pick, string skill, string tag)
    {
        Spawn(pick);
        game.Run(skill);
        var boom = Roots(tag + "(Clone)").Single();
        Assert.Equal(tag, boom.tag);
        game.Run("x10");
        Assert.Equal(1.8f, X(boom), 0.01f);
    }

    [Theory]
    [InlineData("L_1", "D", "L", 7.9f)]
    [InlineData("L_2", "LeftArrow", "Keypad6", -7.9f)]
    public void WallStandsSevenUnitsBeyondTheGunOnTheFacingSide(string pick, string turn, string skill, float x)
    {
        Spawn(pick);
        // The turn key sets the facing before the skill, so the wall lands at +7.9 facing right
        // and -7.9 facing left.
        game.Run(turn);
        game.Run(skill);
        var wall = Roots("wall(Clone)").Single();
        Assert.Equal("ground", wall.tag);
        Assert.Equal(x, X(wall), 0.01f);
        Assert.Equal(2, Y(wall), 0.01f);
    }

    [Theory]
    [InlineData("Q_1", "D", "L", 10.1f)]
    [InlineData("Q_2", "LeftArrow", "Keypad6", -10.1f)]
    public void TeleportMovesTowardTheFacingSide(string pick, string turn, string skill, float x)
    {
        var fighter = Spawn(pick);
        game.Run(turn);
        game.Run(skill);
        Assert.Equal(x, X(fighter), 0.01f);
    }

    [Theory]
    [InlineData("T_1", "A", "L", -1)]
    [InlineData("T_2", "RightArrow", "Keypad6", 1)]
    public void DashPushesTowardTheFacingSideWithTheAttackPointOn(string pick, string turn, string skill, int side)
    {
        var fighter = Spawn(pick);
        game.Run(turn);
        float start = X(fighter);
        game.Run(skill);
        // The dash component differs per player, as with the strike components above.
        var point = fighter.GetComponent<Trasher_skill>()?.att_point ?? fighter.GetComponent<Trasher_skill2>().att_point;
        Assert.True(point.activeSelf);
        game.Run("x50");
        Assert.False(point.activeSelf);
        game.Run("x200");
        float stop = X(fighter);
        // Multiplying by side turns both directions into a positive distance. The dash must carry
        // 7 to 10 units.
        Assert.InRange(side * (stop - start), 7, 10);
        game.Run("x50");
        // Fifty more frames with almost no change show the push has stopped.
        Assert.Equal(stop, X(fighter), 0.05f);
    }

    [Fact]
    public void HitsTakeHealthUntilTheFighterDiesAndItsPanelComesBack()
    {
        Spawn("K_1");
        var target = Spawn("T_2", 3);
        game.Run("J x30");
        // T_2 has 350 health and a K bullet takes 30, so the bar fill is 320/350.
        Assert.Equal(320f / 350, target.GetComponentInChildren<Image>().fillAmount, 0.001f);
        game.Run("J x600");
        Assert.Empty(Roots("T_2(Clone)"));
        Assert.True(Roots("spawnButton2").Single().activeSelf);
        game.Run("click T_2");
        Assert.Single(Roots("T_2(Clone)"));
    }

    [Fact]
    public void EachHealthTakesTheDamageOfTheOtherPlayersTagsAndNoneOfItsOwn()
    {
        var health = new[] { ('K', 200), ('L', 250), ('Q', 150), ('T', 350) };
        var damage = new[] { ("K_bullet", 30), ("L_bullet", 50), ("Q_bullet", 60), ("K_boom", 100), ("T_attack", 50) };
        foreach (var (letter, max) in health)
            foreach (var player in new[] { 1, 2 })
                foreach (var (tag, hit) in damage)
                    foreach (var from in new[] { 1, 2 })
                    {
                        // A fresh GameTests, with its own Game, keeps each combination from
                        // inheriting the previous one's fighters and shots.
                        var game = new GameTests();
                        var bar = game.Spawn($"{letter}_{player}").GetComponentInChildren<Image>();
                        // Strike tags are "T_attack" plus the player number. The others put the
                        // number in brackets, for example "K_bullet(1)", matching the tags seen in
                        // the tests above.
                        var shot = new GameObject("shot") { tag = tag.StartsWith("T") ? tag + from : $"{tag}({from})" };
                        shot.AddComponent<BoxCollider>().isTrigger = true;
                        shot.transform.position = new Vector3(0, 2);
                        game.game.Run("x2");
                        // (1 - fill) * max turns the bar back into damage taken. For example, K
                        // with 200 health hit by a K_bullet shows fill 0.85, and 0.15 * 200 = 30.
                        // A shot tagged for the fighter's own player must take nothing.
                        Assert.Equal(from == player ? 0 : hit, (1 - bar.fillAmount) * max, 0.01f);
                    }
    }

    [Fact]
    public void GunsWaitOneSecondForSAndHalfASecondForShot2()
    {
        Spawn("L_1", -10);
        Spawn("K_2", 10);
        // Both fire keys are held together. After 25 frames each gun has fired once, and after 30
        // the half-second gun has fired twice. The one-second gun fires again only after 55.
        game.Run("J Keypad4 x25");
        Assert.Single(Roots("L_bullet(1)(Clone)"));
        Assert.Single(Roots("K_bullet(2)(Clone)"));
        game.Run("J Keypad4 x5");
        Assert.Single(Roots("L_bullet(1)(Clone)"));
        Assert.Equal(2, Roots("K_bullet(2)(Clone)").Length);
        game.Run("J Keypad4 x25");
        Assert.Equal(2, Roots("L_bullet(1)(Clone)").Length);
    }

    [Fact]
    public void SkillsWaitThreeSeconds()
    {
        var teleporter = Spawn("Q_1", -20);
        Spawn("L_2", 20);
        game.Run("L Keypad6");
        // Holding L through 140 frames keeps the three-second wait running. The press right after
        // it is still refused, so the teleporter stays at -10 and there is one wall.
        game.Run("L x140");
        game.Run("L Keypad6");
        Assert.Equal(-10, X(teleporter), 0.01f);
        Assert.Single(Roots("wall(Clone)"));
        // Ten more frames end the wait, so the next presses move the teleporter on to 0 and raise
        // a second wall.
        game.Run("L x10");
        game.Run("Keypad6");
        Assert.Equal(0, X(teleporter), 0.01f);
        Assert.Equal(2, Roots("wall(Clone)").Length);
    }

    [Fact]
    public void JumpAndDropNeedGroundUnderFoot()
    {
        var fighter = Spawn("K_1", 20);
        // Placing the fighter at y 8 above x 20 puts it in the air. After one step it has only
        // fallen slightly, so neither W nor S had an effect.
        fighter.transform.position = new Vector3(20, 8);
        game.Run("W S");
        game.Run("");
        Assert.InRange(Y(fighter), 7.9f, 8f);
    }

    [Fact]
    public void WallHeightFollowsTheFloorBand()
    {
        // Each pair is a spawn height and the wall height expected on that floor band.
        foreach (var (y, wall) in new[] { (1.1f, 2f), (6.2f, 7f), (11.2f, 12f) })
        {
            var game = new GameTests();
            game.Spawn("L_1", 0, y);
            game.game.Run("L");
            Assert.Equal(wall, Y(Roots("wall(Clone)").Single()), 0.01f);
        }
    }

    [Fact]
    public void ShotIsGoneOnEnteringGround()
    {
        Spawn("K_1");
        // Holding K for ten frames first turns the aim, so the shot fired by J meets ground and is
        // gone within ten frames.
        game.Run("K x10");
        game.Run("J");
        Assert.Single(Roots("K_bullet(1)(Clone)"));
        game.Run("x10");
        Assert.Empty(Roots("K_bullet(1)(Clone)"));
    }
}
