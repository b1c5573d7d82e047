// Scene: WordLink. Four words on the left, four picture targets on the right in another order;
// dragging a word onto its picture links them.
using UnityEngine;
using UnityEngine.UI;

public static class WordLinkScene
{
    // The words, in _listOfWords order; targets stand in the column at the right in TargetOrder.
    static readonly string[] Words = { "Pas", "Macka", "Konj", "Riba" };
    static readonly int[] TargetOrder = { 2, 3, 0, 1 };
    static readonly float[] Rows = { 3.75f, 1.25f, -1.25f, -3.75f };

    public static void Build()
    {
        Kit.MainCamera(5f);

        GameObject game = Kit.Obj("ConnectWords", null, 0f, 0f, typeof(AudioSource));
        ConnectWords cw = game.AddComponent<ConnectWords>();
        cw.AudSrc = game.GetComponent<AudioSource>();
        cw.CorrectSnd = Kit.Clip("correct");
        cw.WrongSnd = Kit.Clip("wrong");
        cw.NumberofLifes = 3;

        // Lives, top centre: one heart child per life.
        cw.parentHearts = Kit.Obj("Hearts", null, 0f, 4.5f);
        for (int i = 0; i < cw.NumberofLifes; i++)
            Kit.Add<Image>("Heart" + i, cw.parentHearts.transform, i - 1f, 0f).sprite = Kit.Blank("heart");

        cw.particleWin = Kit.Hidden(Kit.Obj("ParticleWin", null, 0f, 0f));
        cw.nextButton = Kit.Hidden(Kit.Button("NextButton", null, () => cw.Restart(), 0f, 0f));
        cw.gameOverPanel = Kit.Hidden(Kit.Obj("GameOverPanel", null, 0f, 0f, typeof(Image)));
        Kit.Button("Restart", cw.gameOverPanel.transform, () => cw.Restart(), 0f, -1f);

        for (int i = 0; i < Words.Length; i++)
        {
            string word = Words[i];
            cw._listOfWords.Add(new WordAttributes { wordSpriteNew = Kit.Blank(word.ToLower() + "-linked") });

            GameObject w = Kit.Obj(word, null, -6f, Rows[i], typeof(Image), typeof(BoxCollider2D));
            w.GetComponent<Image>().sprite = Kit.Blank(word.ToLower() + "-word");
            w.GetComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
            w.AddComponent<dragword>().whatWord = word;
        }

        for (int row = 0; row < TargetOrder.Length; row++)
        {
            int i = TargetOrder[row];
            GameObject t = Kit.Obj("Slika_" + Words[i], null, 6f, Rows[row], typeof(Image), typeof(BoxCollider2D));
            t.GetComponent<Image>().sprite = Kit.Blank(Words[i].ToLower() + "-picture");
            BoxCollider2D box = t.GetComponent<BoxCollider2D>();
            box.size = new Vector2(2f, 1f);
            box.isTrigger = true;
            // Child 0 is the tick a match shows; child 1 the warning a wrong word flashes.
            Kit.Hidden(Kit.Obj("Tick", t.transform, 0f, 0f, typeof(Image))).GetComponent<Image>().sprite = Kit.Blank("tick");
            GameObject wrong = Kit.Hidden(Kit.Obj("Wrong", t.transform, 0f, 0f, typeof(Image)));
            wrong.GetComponent<Image>().sprite = Kit.Blank("wrong");

            detectDragWord d = t.AddComponent<detectDragWord>();
            d.nameDragWord = Words[i];
            d.numberList = i;
            d.gameOver = wrong;
            // World units per second here (the default 200 suits a canvas measured in pixels).
            d.retrunSpeed = 10f;
        }
    }
}
