using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JogoGestor
{
    /// <summary>
    /// The Hire tile; a Border, since a Button would swallow the MouseLeftButtonDown that MainGame
    /// hooks.
    /// </summary>
    public class AHire : Border
    {
        public AHire()
        {
            Background = Brushes.LightGreen;
            Padding = new Thickness(8);
            Child = new TextBlock { Text = "Hire" };
        }
    }
}
