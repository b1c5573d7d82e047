/*
 * Drives the memory card scene at build index 5. Choose taps a category, the cards are laid out in
 * Canvas/Grid, and MemoryGame.instance is read for the pair count, size step, timer and sprites.
 * At the first size there are six cards, and the tests rely on cards 0 and 3, 1 and 4, and 2 and 5
 * matching. Clearing every pair pays 50 coins and moves on to twelve cards with twenty seconds.
 * The rest cover mismatches, time-outs with and without a video, buying locked themes, pausing and
 * quitting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MemoryTests : GameTest
{
    static MemoryGame Game { get { return MemoryGame.instance; } }

    static void Choose(int category)
    {
        Start(5);
        Host.Click("Canvas/ChosePanel/Category" + category);
    }

    static GameObject Card(int i) { return Find("Canvas/Grid/" + i); }
    static Sprite Face(int i) { return Card(i).GetComponent<Image>().sprite; }
    /// <summary>
    /// Clicks both cards with no wait between, so a mismatched pair is still open when the call
    /// returns.
    /// </summary>
    static void Flip(int a, int b) { Host.Click("Canvas/Grid/" + a); Host.Click("Canvas/Grid/" + b); }
    static int Cards { get { return Find("Canvas/Grid").transform.childCount; } }

    [Fact]
    public void ChoosingACategoryLaysOutTheFirstSizeAndStartsTheTimer()
    {
        Choose(0);

        Assert.Null(GameObject.Find("Canvas/ChosePanel"));
        Assert.Equal(6, Cards);
        Assert.Equal(6, Enumerable.Range(0, 6).Select(i => Card(i).transform.position).Distinct().Count());
        Host.Wait(1f);
        // The first size starts at 10 s, so one second after Start's 0.1 s the text reads 9.
        Assert.Equal("9", Find("Canvas/Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void PairsStayOpenMismatchesTurnBackAndAllPairsGiveCoinsAndTheNextSize()
    {
        Choose(0);

        Flip(0, 3);
        Assert.Equal(1, Game.completedWay);
        // A matched pair stays open on the same picture and raises completedWay to 1.
        Assert.Equal(Game._fieldsImages[0], Face(0));
        Assert.Equal(Game._fieldsImages[0], Face(3));

        Flip(1, 2);
        Assert.NotEqual(Game.closedTileSprite, Face(2));
        Host.Click("Canvas/Grid/4"); // a third card before they turn back is ignored
        // Within 0.15 s the mismatched pair turns back, the ignored card 4 stays closed and
        // completedWay is unchanged.
        Host.Wait(0.15f);
        Assert.Equal(Game.closedTileSprite, Face(4));
        Assert.Equal(Game.closedTileSprite, Face(1));
        Assert.Equal(Game.closedTileSprite, Face(2));
        Assert.Equal(1, Game.completedWay);

        Flip(1, 4);
        Flip(2, 5);
        // Three pairs complete the size and the coins reach 150. Then, 0.25 s later, twelve cards
        // are laid out with pickSize 1 and 20 seconds.
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("150", Find("Canvas/Coins").GetComponent<Text>().text);
        Host.Wait(0.25f);
        Assert.Equal(12, Cards);
        Assert.Equal(1, Game.pickSize);
        Assert.Equal(20, Game.TimerClass);
    }

    [Fact]
    public void TheSameCardTwiceDoesNotCount()
    {
        Choose(0);

        // Clicking one card twice leaves it as the only open card, so clicking card 3 next still
        // pairs it with card 0.
        Flip(0, 0);
        Assert.Equal(0, Game.completedWay);
        Assert.Null(Game.secondGamoObj);
        Host.Wait(0.2f);
        Assert.Equal(Game._fieldsImages[0], Face(0));

        Host.Click("Canvas/Grid/3");
        Assert.Equal(1, Game.completedWay);
    }

    [Fact]
    public void WithoutARewardedVideoTimeOutShowsGameOverAndRestartingTheThemeRebuildsTheSameSize()
    {
        Advertisement.isReady = false;
        Choose(0);
        Flip(0, 3);

        Host.Wait(10.5f);
        Assert.True(Find("Canvas/GameOverPanel").activeSelf);
        // RestartTheme rebuilds the same size with every card closed, the pair count and timer
        // reset, and the coins at 100 with nothing saved.
        Host.Click("Canvas/RestartTheme");
        Host.Wait(0.25f);

        Assert.Null(GameObject.Find("Canvas/GameOverPanel"));
        Assert.Equal(6, Cards);
        Assert.All(Enumerable.Range(0, 6), i => Assert.Equal(Game.closedTileSprite, Face(i)));
        Assert.Equal(0, Game.pickSize);
        Assert.Equal(0, Game.completedWay);
        Assert.Equal(10, Game.TimerClass);
        Assert.Equal(100, Game.Coins);
        Assert.False(PlayerPrefs.HasKey("Coins"));
    }

    [Fact]
    public void RestartAfterTimeOutGoesToTheNextSizeCountingPairsFromNone()
    {
        Advertisement.isReady = false;
        Choose(0);
        Flip(0, 3);
        Host.Click("Canvas/Grid/1"); // one card still open when the time runs out
        Host.Wait(10.5f);
        // The game-over panel's Restart moves on to twelve cards instead. Card 0 opens on the
        // first click, so the card left open at the time-out no longer counts as picked.
        Host.Click("Canvas/GameOverPanel/Restart");
        Host.Wait(0.25f);

        Assert.Equal(12, Cards);
        Assert.Equal(0, Game.completedWay);
        Host.Click("Canvas/Grid/0");
        Assert.NotEqual(Game.closedTileSprite, Face(0));
    }

    [Fact]
    public void WithARewardedVideoTimeOutOffersItAndWatchingAddsTenSeconds()
    {
        Choose(0);

        // With a video ready, running out of time opens the watch panel rather than game over, and
        // watching sets the timer back to 10.
        Host.Wait(10.5f);
        Assert.Null(GameObject.Find("Canvas/GameOverPanel"));
        Host.Click("Canvas/WatchVideoPanel/Watch");

        Assert.Null(GameObject.Find("Canvas/WatchVideoPanel"));
        Assert.NotNull(GameObject.Find("Canvas/ThanksForWatching"));
        Assert.Equal(10, Game.TimerClass);
        Host.Wait(1f);
        Assert.Equal("9", Find("Canvas/Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void CardClicksAreIgnoredWhileTheGameIsOver()
    {
        Advertisement.isReady = false;
        Choose(0);
        Host.Wait(10.5f);

        // After the time-out a click neither picks the card nor turns it over.
        Host.Click("Canvas/Grid/0");
        Assert.Null(Game.firstGamoObj);
        Assert.Equal(Game.closedTileSprite, Face(0));
    }

    [Theory]
    [InlineData(0, "animal")]
    [InlineData(1, "fruit")]
    [InlineData(2, "vehicle")]
    [InlineData(3, "toy")]
    public void EachCategoryShowsItsOwnPictures(int category, string theme)
    {
        // Category k above 0 is unlocked when Locked(k-1) is 1; for example, category 2 needs
        // Locked1.
        if (category > 0) PlayerPrefs.SetInt("Locked" + (category - 1), 1); // bought, as BuyField saves it
        Choose(category);

        Flip(0, 3);
        Assert.StartsWith(theme, Face(0).name);
        Assert.Equal(Face(0), Face(3));
    }

    [Theory]
    [InlineData(0, 301, true)]
    [InlineData(0, 300, false)]
    [InlineData(1, 401, true)]
    [InlineData(2, 500, false)]
    public void ShopBuysALockedThemeOnlyWithMoreCoinsThanThePrice(int lockIndex, int coins, bool bought)
    {
        PlayerPrefs.SetInt("Coins", coins);
        Start(5);
        string category = "Canvas/ChosePanel/Category" + (lockIndex + 1), locked = category + "/Locked";
        // Theme lockIndex sits on category lockIndex + 1 and costs 300, 400 or 500 for lock 0, 1
        // or 2. Only more coins than the price buy it, so 301 buys lock 0 and 300 does not.
        int price = 300 + 100 * lockIndex;

        Host.Click(category); // the lock over the theme takes the tap
        // The tap opens the buy panel and lays out no cards.
        Assert.Equal(0, Cards);
        Assert.Equal("Buy for " + price + " Coins", Find("Canvas/BuyPanel/TextBuy").GetComponent<Text>().text);
        Host.Click("Canvas/BuyPanel/BuyButton");

        if (bought)
        {
            Assert.Null(GameObject.Find("Canvas/BuyPanel"));
            Assert.Null(GameObject.Find(locked));
            Assert.Equal(coins - price, PlayerPrefs.GetInt("Coins"));
            Assert.Equal(1, PlayerPrefs.GetInt("Locked" + lockIndex));
            // Reloading the scene shows that the unlock and the new balance are read back from
            // PlayerPrefs.
            Host.Load("Memory");
            Assert.Null(GameObject.Find(locked));
            Assert.Equal((coins - price).ToString(), Find("Canvas/Coins").GetComponent<Text>().text);
            Host.Click(category);
            Assert.Equal(6, Cards);
        }
        else
        {
            Assert.NotNull(GameObject.Find("Canvas/BuyPanel/TextNoMoney"));
            Assert.Null(GameObject.Find("Canvas/BuyPanel/BuyButton"));
            Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
            Assert.False(PlayerPrefs.HasKey("Locked" + lockIndex));
            Host.Click("Canvas/BuyPanel/CloseButton");
            Assert.Null(GameObject.Find("Canvas/BuyPanel"));
            Assert.NotNull(GameObject.Find(locked));
        }
    }

    [Fact]
    public void EscapeStopsTimeAndNoResumes()
    {
        Choose(0);

        Host.Key(KeyCode.Escape);
        Assert.NotNull(GameObject.Find("Canvas/QuitPanel"));
        Assert.Equal(0f, Time.timeScale);
        // With timeScale at 0, three seconds leave TimerClass at 10; after No, one second takes it
        // to 9.
        Host.Wait(3f);
        Assert.Equal(10, Game.TimerClass);

        Host.Click("Canvas/QuitPanel/No");
        Assert.Null(GameObject.Find("Canvas/QuitPanel"));
        Assert.Equal(1f, Time.timeScale);
        Host.Wait(1f);
        Assert.Equal(9, Game.TimerClass);
    }

    [Fact]
    public void QuitThenYesReturnsToTheMenuWithTheGamePanelOpen()
    {
        // Cleared so the test can see the Yes path set it again.
        MenuManager.ukljuciMinigamePanel = false;
        Choose(0);

        Host.Click("Canvas/Quit");
        Assert.Equal(0f, Time.timeScale);
        Host.Click("Canvas/QuitPanel/Yes");
        Host.Wait(0.1f);

        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(MenuManager.ukljuciMinigamePanel);
        Assert.True(Object.FindObjectOfType<MenuManager>().GamePanel.activeInHierarchy);
    }
}
