/*
 * Lets the player pair an employed worker with a project task. Both lists are rebuilt from
 * MainGame's collections whenever FillLists runs. AssignWorker only sets the worker's currentTask,
 * which Worker.work then uses each week. Closing the window hides it instead.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace JogoGestor
{
    public partial class Tasks : Window
    {
        private MainGame game;

        public Tasks(MainGame game)
        {
            InitializeComponent();
            this.game = game;
        }

        private void FillLists(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing first keeps a rebuild from duplicating entries. Tasks are added as Task
            // objects and shown by their ToString; workers are added as items tagged with their
            // Worker.
            TaskList.Items.Clear();
            Workers.Items.Clear();

            foreach (Task t in game.projectTasks.Values)
            {
                TaskList.Items.Add(t);
            }

            foreach (Worker w in game.employedWorkers.Values)
            {
                Workers.Items.Add(new ListBoxItem { Content = w.ToString(), Tag = w });
            }
        }

        /// <summary>
        /// A worker has one task at a time; a locked or finished task is refused.
        /// </summary>
        private void AssignWorker(object sender, RoutedEventArgs e)
        {
            Task t = (Task)TaskList.SelectedItem;
            ListBoxItem item = (ListBoxItem)Workers.SelectedItem;

            // The null check comes first, so the later checks never read a missing task.
            if (t == null || item == null)
            {
                Message.Text = "Choose a task and a worker.";
            }
            else if (t.locked)
            {
                Message.Text = t.name + " is locked until the task before it is finished.";
            }
            else if (t.getTaskProgression() >= 100)
            {
                Message.Text = t.name + " is already finished.";
            }
            else
            {
                Worker w = (Worker)item.Tag;
                // This replaces any earlier task of the worker, and several workers may share one
                // task.
                w.currentTask = t;
                Message.Text = w.workerName + " now works on " + t.name + ".";
            }
        }

        /// <summary>
        /// Opening this window stopped the clock; closing it starts the clock again if it was
        /// running.
        /// </summary>
        private void HideWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();

            // When timerEnabled is false, the clock stays stopped and GamePause is left as it is.
            if (game.timerEnabled)
            {
                game._timer.startTimer();
                game.GamePause.Visibility = Visibility.Collapsed;
            }
        }
    }
}
