/*
 * Shows the win screen: the reward for unused weeks, the final budget, the number of talks and the
 * bonus money. The text is built once, when the screen is constructed.
 */
using System.Windows.Controls;

namespace JogoGestor
{
    public class GameWin : UserControl
    {
        public GameWin(int reward, int budget, int speakTimes, int moneySpent)
        {
            Content = new TextBlock
            {
                Text = "You win: every task is finished!"
                    + "\nReward for the weeks left: " + reward + "$"
                    + "\nFinal budget: " + budget + "$"
                    + "\nTalks with workers: " + speakTimes
                    + "\nMoney spent on bonuses: " + moneySpent + "$",
                FontSize = 24
            };
        }
    }
}
