// Scene: SlidePuzzle. Cells are 1 world unit; the small board is 5 cells wide, the large one 6, both
// centred on the origin. Tile2 tiles cover 2 cells ("even"), Tile3 tiles 3 ("odd"); a tile turned
// 90 degrees slides vertically. The main tile is the first Tile2 of each level and leaves through the
// finish on the right edge of its row; the first Tile3 is the tile that blocks it, so from the
// console: drag SmallTable/SmallTile3(Clone) 1 -5, then drag SmallTable/SmallTile2(Clone) 5 1.
using UnityEngine;
using UnityEngine.UI;

public static class SlidePuzzleScene
{
    public static void Build()
    {
        Camera cam = Kit.MainCamera();
        LevelControler lc = cam.gameObject.AddComponent<LevelControler>();
        lc.mainTileColor = new Color(1f, 0.2f, 0.2f, 1f);

        lc.levels = Kit.Add<LevelsDataHolder>("Levels");
        lc.levels.easyLevels = new[]
        {
            L(5, 1, T(false, -1.5f, 1, main: true), T(true, 1, 0, vertical: true), T(false, -1.5f, -2)),
            L(6, 0.5f, T(false, -2, 0.5f, main: true), T(true, 0.5f, 0.5f, vertical: true), T(false, 2.5f, 2, vertical: true)),
            L(5, 1, T(false, -0.5f, 1, main: true), T(true, 2, 0, vertical: true), T(true, -1, -2)),
        };
        lc.levels.mediumLevels = new[]
        {
            L(5, 1, T(false, -1.5f, 1, main: true), T(true, 0, 0, vertical: true), T(false, 2, -0.5f, vertical: true), T(true, -1, 2)),
            L(6, 0.5f, T(false, -2, 0.5f, main: true), T(true, 1.5f, 0.5f, vertical: true), T(false, 0, 2.5f), T(true, -1.5f, -1.5f)),
        };
        lc.levels.hardLevels = new[]
        {
            L(6, 0.5f, T(false, -2, 0.5f, main: true), T(true, -0.5f, 0.5f, vertical: true), T(false, 1.5f, -1, vertical: true), T(false, 2.5f, 2, vertical: true), T(true, 1.5f, -2.5f)),
        };

        // Prefab templates: active objects under an inactive holder, so their copies come out active.
        Transform prefabs = Kit.Hidden(Kit.Obj("Prefabs")).transform;
        lc.small_evenTilePrefab = Tile("SmallTile2", prefabs, 2);
        lc.small_oddTilePrefab = Tile("SmallTile3", prefabs, 3);
        lc.small_finishTilePrefab = Tile("SmallFinish", prefabs, 1);
        lc.large_evenTilePrefab = Tile("LargeTile2", prefabs, 2);
        lc.large_oddTilePrefab = Tile("LargeTile3", prefabs, 3);
        lc.large_finishTilePrefab = Tile("LargeFinish", prefabs, 1);

        // Snapping: a Tile2's centre sits between two cells, a Tile3's on a cell; the clamps keep the
        // whole tile on the board (the main tile reaches the finish at its far end).
        lc.smallTableObj = Kit.Hidden(Kit.Obj("SmallTable"));
        lc.largeTableObj = Kit.Hidden(Kit.Obj("LargeTable"));
        lc.smallTable = new TableInfo { tableWidth = 5, camSize = 4f, bgScale = 5f, oddOffset = 0f, evenOffset = 0.5f, oddMinClamp = -1f, oddMaxClamp = 1f, evenMinClamp = -1.5f, evenMaxClamp = 1.5f };
        lc.largeTable = new TableInfo { tableWidth = 6, camSize = 5f, bgScale = 6f, oddOffset = 0.5f, evenOffset = 0f, oddMinClamp = -1.5f, oddMaxClamp = 1.5f, evenMinClamp = -2f, evenMaxClamp = 2f };
        GameObject bg = Kit.Obj("GameBg", null, 0, 0);
        bg.AddComponent<SpriteRenderer>().sprite = Kit.Blank("board");
        bg.transform.position = new Vector3(0, 0, 1);
        lc.gameBg = bg.transform;

        lc.AudSrc = Kit.Source("Audio");
        lc.clickSnd = Kit.Clip("click");
        lc.WinSnd = Kit.Clip("win");
        lc.PomeraSnd = Kit.Clip("slide");
        lc.Win2Snd = Kit.Clip("win2");
        lc.notEnoughCoinsSnd = Kit.Clip("notEnoughCoins");
        lc.starsChild = new GameObject[0];

        Transform canvas = Kit.Obj("Canvas").transform;
        // The difficulty menu; each lock lies over its difficulty's button.
        GameObject select = Kit.Obj("SelectDificulty", canvas);
        lc.selectDificultMenu = select;
        Kit.Button("Easy", select.transform, () => lc.SelectDificulty(0), -4, 0);
        Kit.Button("Medium", select.transform, () => lc.SelectDificulty(1), 0, 0);
        lc.medDifLock = Kit.Button("MediumLock", select.transform, () => lc.watchToUnlockMediumDif(), 0, 0);
        Kit.Button("Hard", select.transform, () => lc.SelectDificulty(2), 4, 0);
        lc.hardDifLock = Kit.Button("HardLock", select.transform, () => lc.OpenHardDif(), 4, 0);
        Kit.Button("Back", select.transform, () => lc.GoToMainMenu(), -7, 4);

        lc.ThanksForWatching = Panel("ThanksForWatching", canvas);
        Kit.Button("OK", lc.ThanksForWatching.transform, () => lc.UnockMediumDificulty());
        lc.NoRewardVideo = Panel("NoRewardVideo", canvas);
        lc.NotUnlockedHardYet = Panel("NotUnlockedHardYet", canvas);

        // The play HUD.
        Transform hud = Kit.Obj("Hud", canvas).transform;
        lc.trenutniNivo = Kit.Label("Level", hud, "", -7, 4.5f);
        lc.UkupancoinText = Kit.Label("Coins", hud, "", 7, 4.5f);
        lc.coinText = Kit.Label("LevelCoins", hud, "", 7, 4f);
        lc.energySprite = Kit.Add<Image>("EnergyBar", hud, 0, 4.5f);
        lc.energySprite.sprite = Kit.Blank("energyBar");
        Kit.Button("Reset", hud, () => lc.Reset(), -7, -4.5f);
        Kit.Button("Menu", hud, () => lc.GoToMenuPuzzle(), 7, -4.5f);

        lc.levelFinishedMenu = Kit.Obj("LevelFinished", canvas);
        Kit.Button("Next", lc.levelFinishedMenu.transform, () => lc.LoadNextLevel(), 0, -1);
        Kit.Button("Menu", lc.levelFinishedMenu.transform, () => lc.GoToMenuPuzzle(), 0, -2);

        lc.ClosePanelGO = Kit.Hidden(Kit.Obj("ClosePanel", canvas));
        Kit.Button("MainMenu", lc.ClosePanelGO.transform, () => lc.GoToMainMenu(), -2, 0);
        Kit.Button("Puzzles", lc.ClosePanelGO.transform, () => lc.GoToMenuPuzzle(), 0, 0);
        Kit.Button("No", lc.ClosePanelGO.transform, () => lc.ClosePanelGO.SetActive(false), 2, 0);

        // Energy: the counter and countdown beside the bar, and the panel to get more.
        EnergyControl energy = Kit.Add<EnergyControl>("Energy", canvas, 0, 4f);
        energy.energyDisplay = Kit.Label("EnergyText", energy.transform, "", -1, 0);
        energy.timeUntilNextDisplay = Kit.Label("EnergyTimer", energy.transform, "", 1, 0);
        Kit.Button("GetMoreEnergy", energy.transform, () => energy.GetMoreEnergy(), 2, 0);
        energy.watchVideoButtonOnDisplay = Kit.Button("WatchVideo", energy.transform, () => energy.WatchVideoToRefill(), 3, 0);
        energy.getMoreEnergyPanel = Panel("GetMoreEnergyPanel", canvas);
        energy.watchVideoButton = Kit.Button("WatchVideo", energy.getMoreEnergyPanel.transform, () => energy.WatchVideoToRefill(), -1, 0);
        GameObject buy = Kit.Button("BuyWithCoins", energy.getMoreEnergyPanel.transform, () => energy.BuyWithCoins(), 1, 0);
        energy.TenCoinsPrice = Kit.Label("Price", buy.transform);
    }

    static TileInfo T(bool odd, float x, float y, bool vertical = false, bool main = false)
    {
        return new TileInfo { isOdd = odd, isMainTile = main, position = new Vector3(x, y, 0), rotation = Quaternion.Euler(0, 0, vertical ? 90 : 0) };
    }

    /// <summary>A level whose finish sits on the right edge of the board, in the main tile's row.</summary>
    static Level L(int width, float finishY, params TileInfo[] tiles)
    {
        return new Level { width = width, tileInfos = tiles, finishPosition = new Vector3(width / 2f, finishY, 0), finishRotation = Quaternion.identity };
    }

    static GameObject Tile(string name, Transform parent, int cells)
    {
        GameObject go = Kit.Obj(name, parent);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(cells, 1);
        go.AddComponent<Rigidbody2D>();
        // The finish is only a trigger that the main tile's script looks for by name.
        if (cells == 1) box.isTrigger = true;
        else go.AddComponent<TileScript>();
        return go;
    }

    /// <summary>A hidden panel with a Close button, wired as the inspector wires SetActive(false).</summary>
    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Kit.Hidden(Kit.Obj(name, parent));
        Kit.Button("Close", panel.transform, () => panel.SetActive(false), 0, -2);
        return panel;
    }
}
