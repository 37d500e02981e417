/*
 * Checks the board scripts through the stub engine's one shared scene. The constructor clears the
 * poles from the scene and captures the console. Helpers build tagged poles with renderers, a bot
 * holding its sprite and cell array, and player cells joined to that bot. Each test then sends
 * Start or OnMouseDown as the engine would and checks which sprite each pole's renderer holds.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene and the console are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    private Sprite playerSprite = new Sprite { name = "X" };
    private Sprite botSprite = new Sprite { name = "O" };
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets fresh sprites and a fresh
    /// writer. Assert.Same compares these exact sprite instances to tell the player's mark from the
    /// bot's.
    /// </summary>
    private StringWriter console = new StringWriter();

    public SceneTests()
    {
        // Each test builds its own board in an empty scene.
        foreach (GameObject pole in GameObject.FindGameObjectsWithTag("pole"))
        {
            // Only objects tagged "pole" are removed. Bots and boards from earlier tests stay in
            // the scene, but they are untagged, so the tag search never returns them.
            UnityEngine.Object.DestroyImmediate(pole);
        }
        // Debug.Log in the stub writes to Console, so log text lands here for the Contains checks.
        Console.SetOut(console);
    }

    private GameObject Pole(string name, Sprite sprite)
    {
        GameObject pole = new GameObject(name) { tag = "pole" };
        pole.AddComponent<SpriteRenderer>().sprite = sprite;
        return pole;
    }

    private BotIgrok Bot(params GameObject[] objects)
    {
        BotIgrok bot = new GameObject("Bot").AddComponent<BotIgrok>();
        bot.spriteOfBot = botSprite;
        bot.objects = objects;
        return bot;
    }

    // Makes each pole a player cell, joined to the bot as the example joins them, and starts it.
    private void StartCells(BotIgrok bot, params GameObject[] poles)
    {
        foreach (GameObject pole in poles)
        {
            ChangeSprite cell = pole.AddComponent<ChangeSprite>();
            cell.newSprite = playerSprite;
            cell.spriteChanger = bot;
            // Start is sent as soon as each cell is joined, so the bot and every pole must already
            // exist before this call.
            pole.SendMessage("Start");
        }
    }

    private static Sprite SpriteOf(GameObject pole)
    {
        return pole.GetComponent<SpriteRenderer>().sprite;
    }

    [Fact]
    public void StartSceneClearsEveryPoleAndLeavesOneWithoutRendererAlone()
    {
        GameObject first = Pole("First", playerSprite);
        GameObject second = Pole("Second", botSprite);
        // The tag without a renderer leaves GetComponent returning null for this pole.
        GameObject bare = new GameObject("Bare") { tag = "pole" };
        GameObject board = new GameObject("Board");
        board.AddComponent<StartScene>();

        board.SendMessage("Start");

        Assert.Null(SpriteOf(first));
        Assert.Null(SpriteOf(second));
        Assert.Null(bare.GetComponent<SpriteRenderer>());
        // The log is expected to name the pole that has no renderer.
        Assert.Contains("'pole': Bare", console.ToString());
    }

    [Fact]
    public void ClickMarksTheCellAndTheBotMarksTheOtherEmptyCell()
    {
        GameObject clicked = Pole("Clicked", null);
        GameObject empty = Pole("Empty", null);
        GameObject marked = Pole("Marked", null);
        BotIgrok bot = Bot(clicked, empty, marked);
        StartCells(bot, clicked, empty, marked);
        // Marked after Start, as by an earlier turn of the bot.
        bot.ChangeSpriteOnPole(marked);

        clicked.SendMessage("OnMouseDown");

        Assert.Same(playerSprite, SpriteOf(clicked));
        // Clicked holds the player's mark and Marked holds the bot's, so Empty is the only cell
        // left for the bot. That makes the random pick certain.
        Assert.Same(botSprite, SpriteOf(empty));
        Assert.Same(botSprite, SpriteOf(marked));
    }

    [Fact]
    public void BotSkipsItsTurnWhenTheClickedCellWasTheLastEmptyOne()
    {
        GameObject clicked = Pole("Clicked", null);
        StartCells(Bot(clicked), clicked);

        clicked.SendMessage("OnMouseDown");

        Assert.Same(playerSprite, SpriteOf(clicked));
    }

    [Fact]
    public void MarkedCellKeepsItsSpriteAndGivesTheBotNoTurnWhenClicked()
    {
        // This pole holds the bot's sprite before Start runs.
        GameObject marked = Pole("Marked", botSprite);
        GameObject empty = Pole("Empty", null);
        StartCells(Bot(marked, empty), marked, empty);

        marked.SendMessage("OnMouseDown");

        Assert.Same(botSprite, SpriteOf(marked));
        Assert.Null(SpriteOf(empty));
    }

    [Fact]
    public void BotWithoutObjectsDoesNotMove()
    {
        GameObject clicked = Pole("Clicked", null);
        GameObject empty = Pole("Empty", null);
        // A params call with no arguments passes a zero-length array, not null.
        StartCells(Bot(), clicked, empty);

        clicked.SendMessage("OnMouseDown");

        Assert.Null(SpriteOf(empty));
    }

    [Fact]
    public void GetRandomObjectKeepsOrReplacesItsArray()
    {
        BotIgrok bot = Bot();
        GameObject only = new GameObject("Only");

        Assert.Null(bot.GetRandomObject());
        Assert.Contains("No objects assigned", console.ToString());
        Assert.Same(only, bot.GetRandomObject(new GameObject[] { only }));
        // The test expects an empty argument to keep the one-element array passed on the line
        // above.
        Assert.Same(only, bot.GetRandomObject(new GameObject[0]));
    }

    [Fact]
    public void ChangeSpriteOnPolePaintsAPoleAndLeavesOneWithoutRendererAlone()
    {
        GameObject pole = Pole("Pole", playerSprite);
        GameObject bare = new GameObject("Bare") { tag = "pole" };
        BotIgrok bot = Bot();

        bot.ChangeSpriteOnPole(pole);
        bot.ChangeSpriteOnPole(bare);

        Assert.Same(botSprite, SpriteOf(pole));
        Assert.Null(bare.GetComponent<SpriteRenderer>());
    }
}
