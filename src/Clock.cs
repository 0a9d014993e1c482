/*
 * Draws a 60-pixel circular dial with one black hand that pivots on its lower end at the dial's
 * centre; turn sets the hand's angle by rotating it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace JogoGestor
{
    /// <summary>
    /// A dial with one hand, which the Timer turns to the day of the week.
    /// </summary>
    public class Clock : UserControl
    {
        private RotateTransform hand = new RotateTransform();

        public Clock()
        {
            Grid dial = new Grid { Width = 60, Height = 60 };
            dial.Children.Add(new Ellipse { Stroke = Brushes.Black });
            // RenderTransformOrigin (0.5, 1) puts the pivot at the bottom middle of the hand,
            // which is the dial's centre because the hand is half the dial's height and
            // top-aligned.
            dial.Children.Add(new Rectangle
            {
                Width = 2,
                Height = 30,
                Fill = Brushes.Black,
                VerticalAlignment = VerticalAlignment.Top,
                RenderTransformOrigin = new Point(0.5, 1),
                RenderTransform = hand
            });
            Content = dial;
        }

        public void turn(int day)
        {
            // Integer math: day 3 gives 1080 / 7 = 154 degrees, and day 0 points straight up.
            hand.Angle = day * 360 / 7;
        }
    }
}
