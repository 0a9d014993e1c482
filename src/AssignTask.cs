using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JogoGestor
{
    /// <summary>
    /// The Assign Task tile; a Border, since a Button would swallow the MouseLeftButtonDown that
    /// MainGame hooks.
    /// </summary>
    public class AssignTask : Border
    {
        public AssignTask()
        {
            Background = Brushes.LightBlue;
            Padding = new Thickness(8);
            Child = new TextBlock { Text = "Assign Task" };
        }
    }
}
