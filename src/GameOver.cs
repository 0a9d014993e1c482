/*
 * Shows the end screen, with the given reason on a second line.
 */
using System.Windows.Controls;

namespace JogoGestor
{
    public class GameOver : UserControl
    {
        public GameOver(string reason)
        {
            Content = new TextBlock { Text = "Game over\n" + reason, FontSize = 24 };
        }
    }
}
