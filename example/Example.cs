using UnityEngine;

// Does the engine's part for a 3x3 board: builds the scene, sends Start, and sends OnMouseDown to each
// cell named on the command line.
public static class Example
{
    public static void Main(string[] args)
    {
        GameObject board = new GameObject("Board");
        board.AddComponent<StartScene>();

        BotIgrok bot = new GameObject("Bot").AddComponent<BotIgrok>();
        bot.spriteOfBot = new Sprite { name = "O" };
        Sprite playerSprite = new Sprite { name = "X" };

        GameObject[] cells = new GameObject[9];
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i] = new GameObject("Cell " + i) { tag = "pole" };
            // The player's sprite from an earlier round, so that the clearing can be seen.
            cells[i].AddComponent<SpriteRenderer>().sprite = playerSprite;
            ChangeSprite cell = cells[i].AddComponent<ChangeSprite>();
            cell.newSprite = playerSprite;
            cell.spriteChanger = bot;
        }
        bot.objects = cells;

        // The board is cleared first, so that each cell then finds the empty cells.
        board.SendMessage("Start");
        foreach (GameObject cell in cells)
        {
            cell.SendMessage("Start");
        }
        PrintBoard(cells);

        foreach (string arg in args)
        {
            cells[int.Parse(arg)].SendMessage("OnMouseDown");
            PrintBoard(cells);
        }
    }

    private static void PrintBoard(GameObject[] cells)
    {
        for (int row = 0; row < 3; row++)
        {
            string line = "";
            for (int column = 0; column < 3; column++)
            {
                Sprite sprite = cells[row * 3 + column].GetComponent<SpriteRenderer>().sprite;
                line += sprite == null ? "." : sprite.name;
            }
            System.Console.WriteLine(line);
        }
        System.Console.WriteLine();
    }
}
