// Scene: Memory. MemoryGame with its inspector data; cards are ClickMemory clones laid out in Canvas/Grid,
// named "0".."n-1" where card i pairs with card i + n/2.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MemoryScene
{
    public static void Build()
    {
        Kit.MainCamera();
        MemoryGame game = Kit.Add<MemoryGame>("MemoryGame");
        Transform canvas = Kit.Obj("Canvas").transform;

        // Sizes per pickSize (Completed counts 3, 6 and 9 pairs); one fieldsNum per card of the largest size.
        game._LevelSize = new[] { 6, 12, 18, 24 };
        for (int i = 0; i < 24; i++) game._listLevelWeight.Add(new LevelWeight { fieldsNum = i });
        game._fieldsImages = Sprites("animal");
        game._fieldsImages1 = Sprites("fruit");
        game._fieldsImages2 = Sprites("vehicle");
        game._fieldsImages3 = Sprites("toy");
        game.closedTileSprite = Kit.Blank("closed", 4);

        // The card prefab: a collider as large as the smallest cell (258 grid units).
        GameObject card = Kit.Hidden(Kit.Obj("Card", null, 0f, 0f, typeof(Image), typeof(BoxCollider2D), typeof(ClickMemory)));
        card.GetComponent<Image>().sprite = game.closedTileSprite;
        card.GetComponent<BoxCollider2D>().size = new Vector2(258f, 258f);
        game.fieldObject = card;

        // The grid works in canvas units; scaled so the largest layout fits the view left of the HUD.
        GameObject grid = Kit.Obj("Grid", canvas, -2.5f, 4.8f, typeof(GridLayoutGroup));
        grid.transform.localScale = new Vector3(0.004f, 0.004f, 1f);
        game.ParentGrid = grid;
        game.gridLayout = grid.GetComponent<GridLayoutGroup>();

        // HUD on the right, clear of the cards.
        game.TimerField = Kit.Label("Timer", canvas, "", 7f, 4f);
        game.CoinsText = Kit.Label("Coins", canvas, "", 7f, 3f);
        Kit.Button("RestartTheme", canvas, () => game.RestartTheme(), 7f, 1f);
        Kit.Button("Quit", canvas, () => game.OpenQuit(), 7f, 0f);

        // Category choice; themes 1..3 carry a lock over their button that opens the shop for lock 0..2.
        GameObject chose = Kit.Obj("ChosePanel", canvas);
        game.ChosePanelObject = chose;
        for (int i = 0; i < 4; i++)
        {
            int category = i;
            GameObject button = Kit.Button("Category" + i, chose.transform, () => game._ChoseCategory(category), -6f, 3f - 2f * i);
            if (i == 0) continue;
            int field = i - 1;
            GameObject locked = Kit.Button("Locked", button.transform, () => game.ClickField(field));
            game._LockedLevels.Add(new LockedLevels { LockedImage = locked });
        }

        GameObject buy = Kit.Hidden(Kit.Obj("BuyPanel", canvas, 6f, -2f));
        game.buyPanel = buy;
        game.TextBuy = Kit.Label("TextBuy", buy.transform).gameObject;
        game.TextNoMoney = Kit.Label("TextNoMoney", buy.transform, "Not enough coins").gameObject;
        game.BuyButton = Kit.Button("BuyButton", buy.transform, () => game.BuyField(), 0f, -1f);
        game.CloseButton = Kit.Button("CloseButton", buy.transform, () => game.ClosePanel(), 0f, -2f);

        // Panels over the game, their buttons on the right.
        game.GameOverPanel = Kit.Hidden(Kit.Obj("GameOverPanel", canvas, 6f, -2f));
        Kit.Label("Text", game.GameOverPanel.transform, "Game over");
        Kit.Button("Restart", game.GameOverPanel.transform, () => game.Restart(), 0f, -1f);

        game.quitPanel = Kit.Hidden(Kit.Obj("QuitPanel", canvas, 6f, -2f));
        Kit.Button("Yes", game.quitPanel.transform, () => game.YesQuit(), 0f, -1f);
        Kit.Button("No", game.quitPanel.transform, () => game.NoQuit(), 0f, -2f);

        game.watchVideoPanel = Kit.Hidden(Kit.Obj("WatchVideoPanel", canvas, 6f, -2f));
        Kit.Label("Text", game.watchVideoPanel.transform, "Watch a video for 10 more seconds?");
        Kit.Button("Watch", game.watchVideoPanel.transform, () => game.WatchVideo(), 0f, -1f);

        GameObject thanks = Kit.Hidden(Kit.Obj("ThanksForWatching", canvas, 6f, -2f));
        game.ThanksForWatching = thanks;
        Kit.Button("Close", thanks.transform, () => thanks.SetActive(false), 0f, -1f);

        game.AudSrc = Kit.Source("Audio", game.transform);
        game.timerSnd = Kit.Clip("timer", 0.2f);
        game.ClickSnd = Kit.Clip("click", 0.1f);
        game.GameOverSnd = Kit.Clip("gameOver", 1f);
        game.ThanksSnd = Kit.Clip("thanks", 1f);
        game.SpojeneSnd = Kit.Clip("pair", 0.5f);
        game.CompletedSnd = Kit.Clip("completed", 1f);
        game.ZaSlikeSnd = Kit.Clip("flip", 0.1f);
    }

    static List<Sprite> Sprites(string theme)
    {
        var list = new List<Sprite>();
        for (int i = 0; i < 12; i++) list.Add(Kit.Blank(theme + i, 4));
        return list;
    }
}
