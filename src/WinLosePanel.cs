/*
 * Fills the end-of-round panel from the values passed in: a title, a row of stars and four lines
 * of coin totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinLosePanel : MonoBehaviour
{
    [SerializeField] Sprite starOn;
    [SerializeField] Sprite starOff;
    [SerializeField] Image[] stars;

    [SerializeField] Text titleText;
    [SerializeField] Text rewardText;
    [SerializeField] Text tipsText;
    [SerializeField] Text penaltyText;
    [SerializeField] Text totalRewardText;

    public void Initialize(OrderManager om, int starsCount, int completedReceipts, int failedReceipts, int reward, int tips, int penalty, int totalReward)
    {
        // Outside free mode, any star counts as a win; in free mode, two or more stars earn
        // praise. For example, one star reads Win normally but gives the softer line in free mode.
        titleText.text = (!om.isFreeMode()) ? ((starsCount <= 0) ? "Lose" : "Win") : ((starsCount >= 2) ? ("\tWell done!") : ("You could did it better"));
        // Stars at or beyond starsCount show starOff, so two stars out of three give on, on, off.
        for (int i = 0; i < stars.Length; i++)
            stars[i].sprite = (i < starsCount) ? starOn : starOff;
        rewardText.text = string.Format("Your total income for {0} recipes: {1} coins", completedReceipts, reward);
        tipsText.text = string.Format("Your bonus for tips: {0} coins", tips);
        penaltyText.text = string.Format("Your penalty for {0} overdue recipes: {1} coins", failedReceipts, penalty);
        totalRewardText.text = string.Format("Your real income: {0} coins", totalReward);
    }
}
