/*
 * Inspector-editable data for one easy quiz question; answers is how many buttons are built from
 * _answersClass, and correctAnswer is the 1-based button number.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnswersClass
{
    public string answersText;
}

[System.Serializable]

public class EasyQuestionsandAnswers
{
    public List<AnswersClass> _answersClass = new List<AnswersClass>();
    public string questions;
    public GameObject picture;
    public int answers;
    public int correctAnswer;
    public int timerQuestion;
}
