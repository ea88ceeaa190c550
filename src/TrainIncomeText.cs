/*
 * Shows the train income in this object's Text each frame, in one of three formats chosen by the
 * two flags.
 */
using UnityEngine;
using UnityEngine.UI;


public class TrainIncomeText : MonoBehaviour
{
    public int TrainIncome;
    public bool IsMainMenu=true;
    public bool IsWinScreen;
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
        TrainIncome = GameManager.Instance.TrainIncome;
    }

    void Update()
    {
        if (IsMainMenu)
        {
            // Only the main-menu format re-reads the income each frame; the other formats keep the
            // value read in Awake.
            TrainIncome = GameManager.Instance.TrainIncome;
            text.text = "INCOME: "+TrainIncome;
        }
        if (IsWinScreen)
        {
            text.text = "    +" + TrainIncome;
        }
        if (!IsWinScreen && !IsMainMenu)
        {
            text.text = "+" + TrainIncome;
        }
    }

}
