using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: builds what the scene would hold, runs frames and turns lines into clicks.
/// </summary>
public class Player
{
    public GMananger manager;
    public changscene sceneButton;
    public Exite exitButton;

    public Player()
    {
        GameObject card = new GameObject();
        card.AddComponent<Image>();
        card.AddComponent<Button>();
        card.AddComponent<flip>().backImage = new Sprite();
        manager = new GameObject().AddComponent<GMananger>();
        manager.cardPrefab = card;
        manager.images = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        manager.grid = new GameObject().transform;
        sceneButton = new GameObject().AddComponent<changscene>();
        sceneButton.numberScene = 1;
        exitButton = new GameObject().AddComponent<Exite>();
    }

    public flip[] Cards() => manager.grid.Cast<Transform>().Select(t => t.GetComponent<flip>()).ToArray();

    /// <summary>
    /// The scene, then for each card in grid order the index of the image it shows, -1 for its back.
    /// </summary>
    string Faces() => "scene " + SceneManager.loadedSceneIndex + ": "
        + string.Join(" ", Cards().Select(c => Array.IndexOf(manager.images, c.GetComponent<Image>().sprite)));

    /// <summary>
    /// After each line the frame ends, then a second passes so that a pending CheckMatch runs.
    /// </summary>
    public void Run(TextReader input, TextWriter output)
    {
        bool quit = false;
        Action stop = () => quit = true;
        Application.quitting += stop;
        Application.RunFrame(0);
        output.WriteLine(Faces());
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (line == "reset") manager.ResetGame();
            else if (line == "play") sceneButton.click2scene();
            else if (line == "exit") exitButton.ExitGame();
            else if (int.TryParse(line, out int card))
                Cards().ElementAtOrDefault(card)?.GetComponent<Button>().onClick.Invoke();
            if (quit) break;
            Application.RunFrame(0);
            string faces = Faces();
            output.WriteLine(faces);
            Application.RunFrame(1);
            if (Faces() != faces) output.WriteLine(Faces());
        }
        Application.quitting -= stop;
    }

    static void Main() => new Player().Run(Console.In, Console.Out);
}
