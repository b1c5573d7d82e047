/*
 * Checks an answer button against the current question by parsing the button's name as an int and
 * comparing it with the question's 1-based correctAnswer. A right answer advances the easy or
 * medium index, rebuilds the question through MainMath.DeleteQuestion and fills a star. The fifth
 * right answer awards 50 coins, both in the on-screen total and in the saved "Coins" key. A wrong
 * answer calls DeleteLife.
 */
using UnityEngine;
using UnityEngine.UI;

public class CorrectAnswers : MonoBehaviour
{

    public void CorrectAnswersFunc()
    {
        if (MainMath.instance.easyMode == true)
        {
            // int.Parse throws if the button name is not a number; MainMath names its buttons "1"
            // up to the answer count.
            if (MainMath.instance._listEasyQuestionsandAnswers[MainMath.instance.randomQuestion].correctAnswer == int.Parse(gameObject.name))
            {
                // The index must move before DeleteQuestion, because DeleteQuestion builds the
                // next question from it. At 20 it switches to medium mode, so the easy list must
                // hold at least 20 questions.
                MainMath.instance.randomQuestion++;

                MainMath.instance.DeleteQuestion();
                MainMath.instance.correctAnswer++;
                MainMath.instance.correctNum.text = MainMath.instance.correctAnswer.ToString() + "/5";
                // The star's child index is the count minus one; for example, the third right
                // answer fills child 2.
                int i = MainMath.instance.correctAnswer - 1;
                if (i > -1)
                {
                    MainMath.instance.starsPanel.transform.GetChild(i).GetComponent<Animator>().Play("fillTheStar");
                }

                if (MainMath.instance.correctAnswer > 4)
                {
                    MainMath.instance.coinsTextPanel.text = "You won 50 coins!";
                    MainMath.instance.CoinsPanel.SetActive(true);
                    MainMath.instance.moneyInt += 50;
                    MainMath.instance.MoneyText.text = MainMath.instance.moneyInt.ToString();
                    // Resetting to 0 starts the next group of five. The counter text keeps showing
                    // 5/5 until the next right answer shows 1/5.
                    MainMath.instance.correctAnswer = 0;

                    if (PlayerPrefs.HasKey("Coins"))
                    {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
                    }
                    else
                    {
                        // When no key is saved yet, the first award stores 150 rather than 50.
                        PlayerPrefs.SetInt("Coins", 150);
                    }

                    PlayerPrefs.Save();
                }
            }

            else
            {
                MainMath.instance.DeleteLife();
            }
        }

        else
        {
            if (MainMath.instance._listMediumQuestionandAnswers[MainMath.instance.randomQuestionMedium].correctAnswer == int.Parse(gameObject.name))
            {
                MainMath.instance.randomQuestionMedium++;
                // The medium index wraps: when it reaches the list's count, the list is reshuffled
                // and play restarts from 0.
                if (MainMath.instance.randomQuestionMedium == MainMath.instance._listMediumQuestionandAnswers.Count)
                {
                    MainMath.instance._listMediumQuestionandAnswers.Shuffle1();
                    MainMath.instance.randomQuestionMedium = 0;
                }
                MainMath.instance.DeleteQuestion();
                MainMath.instance.correctAnswer++;
                MainMath.instance.correctNum.text = MainMath.instance.correctAnswer.ToString() + "/5";
                int i = MainMath.instance.correctAnswer - 1;
                if (i > -1)
                {
                    MainMath.instance.starsPanel.transform.GetChild(i).GetComponent<Animator>().Play("fillTheStar");
                }

                if (MainMath.instance.correctAnswer > 4)
                {
                    MainMath.instance.coinsTextPanel.text = "You won 50 coins!";
                    MainMath.instance.CoinsPanel.SetActive(true);
                    MainMath.instance.moneyInt += 50;
                    MainMath.instance.MoneyText.text = MainMath.instance.moneyInt.ToString();
                    MainMath.instance.correctAnswer = 0;

                    if (PlayerPrefs.HasKey("Coins"))
                    {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Coins", 150);
                    }

                    PlayerPrefs.Save();


                }
            }
            else
            {
                MainMath.instance.DeleteLife();
            }
        }
    }
}
