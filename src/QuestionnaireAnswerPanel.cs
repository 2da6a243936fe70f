/*
 * Unity component whose only content is a reference to a legacy UI Text element.
 */
using UnityEngine;
using UnityEngine.UI;
public class QuestionnaireAnswerPanel : MonoBehaviour
{
    public Text text;
}
