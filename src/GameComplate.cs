using UnityEngine;
using UnityEngine.UI;

public class GameComplate : MonoBehaviour
{
    public Text m_ResultText;
    public Text m_ScoreText;

    /// <summary>
    /// Shows the result and the score. A won stage at or past the stored clear index raises it to
    /// the next stage, at most the last stage 105, and saves, so OnNextLevel can go on past the
    /// stage just won and never past the last one.
    /// </summary>
    public void OnResult(int iStage, bool bWin, int iScore)
    {
        m_ResultText.text = bWin ? "WIN" : "LOSE";
        m_ScoreText.text = iScore.ToString();

        if (bWin && iStage > 0)
        {
            XmlStageManager xml = XmlStageManager.inst();
            if (xml.Stages[0].iClearIndex <= iStage)
            {
                xml.Stages[0].iClearIndex = System.Math.Min(iStage + 1, 105);
                xml.Save();
            }
        }
    }
}
