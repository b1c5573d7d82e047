/*
 * Same question data as the easy type, used once the easy index reaches 20; answers is the button
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]

public class MediumQuestionsandAnswers
{
    public List<AnswersClass> _answersClass = new List<AnswersClass>();
    public string questions;
    public int answers;
    public GameObject picture;
    public int correctAnswer;
    public int timerQuestion;
}
