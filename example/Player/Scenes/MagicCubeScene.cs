// Scene: MagicCube. A cross-sum puzzle on a 5x5 grid: drag the answer tiles onto the empty cells
// before the timer runs out. UI lives on a canvas of 200 units per world unit (scale 0.005).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MagicCubeScene
{
    public static void Build()
    {
        Kit.MainCamera();
        AudioSource audio = Kit.Source("Audio");
        MagicGrid game = Kit.Add<MagicGrid>("MagicGrid");
        game.AudSrc = audio;
        game.timerSnd = Kit.Clip("timer");
        game.GameOverSnd = Kit.Clip("gameover");
        game.ClickSnd = Kit.Clip("click");
        game.winSnd = Kit.Clip("win");
        game.DarkImage = Kit.Blank("Dark");

        Transform canvas = Kit.Obj("Canvas").transform;
        canvas.localScale = new Vector3(0.005f, 0.005f, 1f);
        game.coinText = Kit.Label("Coins", canvas, "0", -1500f, 900f);
        game.timerText = Kit.Label("Timer", canvas, "", 1500f, 900f);

        // The prefab asset: an active cell template kept out of the scene in an inactive holder,
        // so its copies come out active.
        Transform prefabs = Kit.Hidden(Kit.Obj("Prefabs")).transform;
        GameObject cell = Kit.Obj("square1x1", prefabs, 0f, 0f, typeof(Image));
        cell.GetComponent<Image>().sprite = Kit.Blank("Cell");
        Kit.Label("Text", cell.transform);
        game.square1x1 = cell;

        // The grid's 1180-unit rect is centred on its pivot; the cells start at its top-left corner.
        game.parentGrid = Rect("Grid", canvas, 0f, 140f);
        GridLayoutGroup layout = game.parentGrid.AddComponent<GridLayoutGroup>();
        layout.cellSize = new Vector2(220f, 220f);
        layout.spacing = new Vector2(20f, 20f);
        layout.padding = new RectOffset { left = -590, top = -590 };
        layout.constraintCount = 5;

        // Eight answer tiles in two rows of four; PopulateAnswers shows as many as the level has.
        Transform dragged = Kit.Obj("Dragged", canvas).transform;
        game.movingGridParent = Rect("Answers", canvas, 4f, -884.6597f);
        Sprite tile = Kit.Blank("Tile");
        game.answersObjects = new Text[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject answer = Kit.Hidden(Kit.Obj("Answer" + i, game.movingGridParent.transform, -450f + 300f * (i % 4), -190f * (i / 4), typeof(Image)));
            answer.GetComponent<Image>().sprite = tile;
            answer.AddComponent<BoxCollider2D>().size = new Vector2(180f, 180f);
            DragCube drag = answer.AddComponent<DragCube>();
            drag.parentobj = dragged;
            drag.childobj = game.movingGridParent.transform;
            drag.AudSrc = audio;
            drag.ClickSnd = Kit.Clip("tileclick");
            drag.CompletedSnd = Kit.Clip("placed");
            drag.WinPanelSnd = Kit.Clip("winpanel");
            drag.BackSnd = Kit.Clip("back");
            game.answersObjects[i] = Kit.Label("Text", answer.transform);
        }

        // Panels on the right, clear of the grid and the tiles.
        game.ContinuePanel = Kit.Obj("ContinuePanel", canvas, 1300f, 0f);
        Kit.Button("Continue", game.ContinuePanel.transform, () => game.CompletedPanel());
        game.RestartPanel = Kit.Obj("RestartPanel", canvas, 1300f, 0f);
        Kit.Button("Restart", game.RestartPanel.transform, () => game.Restart());
        game.WatchPanel = Kit.Obj("WatchPanel", canvas, 1300f, 0f);
        Kit.Button("Watch", game.WatchPanel.transform, () => game.WatchRewVideo());
        game.ThanksForWatching = Kit.Obj("ThanksForWatching", canvas, 1300f, 0f);
        Kit.Button("Continue", game.ThanksForWatching.transform, () => game.Continue());
        game.quitPanel = Kit.Obj("QuitPanel", canvas, 1300f, 0f);
        Kit.Button("Yes", game.quitPanel.transform, () => game.YesQuit(), 0f, 200f);
        Kit.Button("No", game.quitPanel.transform, () => game.NoQuit(), 0f, -200f);

        // Each level: rows a+b=c, d-e=f, g+h=i; columns a+d=g, b-e=h, c+f=i. Empty cells take the answers.
        game._listGridAttributes = new List<GridAttributes>
        {
            new GridAttributes
            {
                timerGamePlay = 30,
                cellAttributes = new[]
                {
                    "2", "+", "",  "=", "7",
                    "+", "",  "-", "",  "+",
                    "4", "-", "1", "=", "",
                    "=", "",  "=", "",  "=",
                    "",  "+", "4", "=", "10",
                },
                answersString = new[] { "5", "3", "6" },
                correctFields = new[] { 3, 15, 21 },
            },
            new GridAttributes
            {
                timerGamePlay = 45,
                cellAttributes = new[]
                {
                    "3", "+", "",  "=", "9",
                    "+", "",  "-", "",  "+",
                    "",  "-", "",  "=", "3",
                    "=", "",  "=", "",  "=",
                    "8", "+", "",  "=", "",
                },
                answersString = new[] { "6", "5", "2", "4", "12" },
                correctFields = new[] { 3, 11, 13, 23, 25 },
            },
        };
    }

    static GameObject Rect(string name, Transform parent, float x, float y)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }
}
