/*
 * Reveals text one character at a time, appended to whatever the attached Text already holds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextTyper : MonoBehaviour
{

    public string text;
    private Text objectiveText;
    public float typerSpeed = 4;
   private IEnumerator Start()
    {
        objectiveText = GetComponent<Text>();
        for (int i = 0; i < text.Length; i++)
        {
            objectiveText.text += text[i];
            // Each character waits typerSpeed fixed steps. For example, 4 × 0.02 s gives 0.08 s
            // per character. WaitForSeconds counts scaled time.
            yield return new WaitForSeconds(typerSpeed * Time.fixedDeltaTime);
        }
    }

}
