/*
 * Tests the matching game through Player and the engine stub, driving frames by hand with
 * Application.RunFrame. Dealt runs one zero-second frame so that pending Start methods deal the
 * cards, and Click and ShowsBack act through each card's Button and compare its Image sprite with
 * backImage. A one-second frame lets due Invokes run, and the tests expect face-up pairs to settle
 * only then. Engine state is static, so it carries over between tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static Player Dealt()
    {
        Player player = new Player();
        Application.RunFrame(0);
        return player;
    }

    static void Click(flip card) => card.GetComponent<Button>().onClick.Invoke();

    static bool ShowsBack(flip card) => card.GetComponent<Image>().sprite == card.backImage;

    static void AssertDealtFaceDown(Player player)
    {
        flip[] cards = player.Cards();
        Assert.Equal(2 * player.manager.images.Length, cards.Length);
        Assert.True(cards.All(ShowsBack));
        Assert.All(player.manager.images, image => Assert.Equal(2, cards.Count(card => card.frontImage == image)));
    }

    [Fact]
    public void DealsEachImageTwiceFaceDown() => AssertDealtFaceDown(Dealt());

    [Fact]
    public void ClickShowsFront()
    {
        flip card = Dealt().Cards()[0];
        Click(card);
        Assert.False(ShowsBack(card));
    }

    [Fact]
    public void PairsTurnBackUnlessEqual()
    {
        flip[] cards = Dealt().Cards();
        flip first = cards[0];
        flip other = cards.First(card => card.frontImage != first.frontImage);
        flip twin = cards.First(card => card != first && card.frontImage == first.frontImage);
        Click(first);
        Click(first);
        Click(other);
        // With first and other face up and their check pending, this click on twin is expected to
        // leave it face down, and the repeated click on first is expected not to count as a second
        // card.
        Click(twin);
        Assert.False(ShowsBack(other));
        Assert.True(ShowsBack(twin));
        Application.RunFrame(1);
        Assert.True(ShowsBack(first) && ShowsBack(other));
        Click(first);
        Click(twin);
        Application.RunFrame(1);
        Assert.False(ShowsBack(first) || ShowsBack(twin));
    }

    [Fact]
    public void ResetWhileCheckPendingDealsAnew()
    {
        Player player = Dealt();
        Click(player.Cards()[0]);
        Click(player.Cards()[1]);
        player.manager.ResetGame();
        Application.RunFrame(0);
        AssertDealtFaceDown(player);
        Application.RunFrame(1);
    }

    [Fact]
    public void ExitEndsThePlayer()
    {
        Player player = new Player();
        player.Run(new StringReader("exit\n0\n"), TextWriter.Null);
        // Run stops at "exit" before reading "0", so no card is turned.
        Assert.True(player.Cards().All(ShowsBack));
    }

    [Fact]
    public void PlayLoadsNumberScene()
    {
        Player player = new Player();
        player.sceneButton.click2scene();
        Assert.Equal(player.sceneButton.numberScene, SceneManager.loadedSceneIndex);
    }
}
