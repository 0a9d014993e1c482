/*
 * Lists the candidates from MainGame's hiring pool, then moves a chosen one onto a free desk and
 * into the employed workers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace JogoGestor
{
    public partial class HireWindow : Window
    {
        private MainGame game;

        public HireWindow(MainGame game)
        {
            InitializeComponent();
            this.game = game;
            beforeShow();
        }

        public void beforeShow()
        {
            // The list is rebuilt from scratch at construction and after each hire, so a hired
            // worker drops out of it.
            Candidates.Items.Clear();

            foreach (Worker w in game.forEmployWorkers.Values)
            {
                Candidates.Items.Add(new ListBoxItem { Content = w.ToString(), Tag = w });
            }
        }

        /// <summary>
        /// Seats the chosen candidate at the next free desk; nothing happens with no choice or no
        /// free desk.
        /// </summary>
        private void HireWorker(object sender, RoutedEventArgs e)
        {
            if (Candidates.SelectedItem == null || game.disponiblePositions.Count == 0)
            {
                return;
            }

            Worker w = (Worker)((ListBoxItem)Candidates.SelectedItem).Tag;
            // The queue hands out the desk that was freed first. sit must come before
            // setHappinness, which looks up storyboards by the desk's name.
            w.sit(game.disponiblePositions.Dequeue());
            game.forEmployWorkers.Remove(w.id);
            game.employedWorkers.Add(w.id, w);
            game.WExpensesText.Text = "Weekly expenses: " + game.weeklyExpenses() + "$";
            // The worker is already in employedWorkers at this point, so the team mean computed
            // here includes it.
            w.setHappinness();
            beforeShow();
        }

        private void HideWindow(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps this window object alive, so it can be shown again.
            e.Cancel = true;
            Hide();
        }
    }
}
