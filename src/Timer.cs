/*
 * Drives the game from a one-second dispatcher tick, each tick being one day. Every seventh day it
 * runs the workers and refreshes MainGame's budget, time, progress and task labels. It then picks
 * the visual state and checks the end conditions in a fixed order. setGame must be called before
 * startTimer, since each tick reads game. stopTimer and startTimer pause and resume the clock
 * without resetting the day or week counts.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace JogoGestor
{
    /// <summary>
    /// The game clock: one tick a second is one day, and every seventh day a week passes.
    /// </summary>
    public class Timer
    {
        private const int deadlineWeeks = 20;
        private const int rewardPerWeekLeft = 1000;
        private const int maxMadWorkers = 5;

        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        private MainGame game;
        private int days;
        private int weeks;

        public Timer()
        {
            dispatcherTimer.Interval = TimeSpan.FromSeconds(1);
            dispatcherTimer.Tick += passDay;
        }

        public void setGame(MainGame game)
        {
            this.game = game;
        }

        public void startTimer()
        {
            dispatcherTimer.Start();
        }

        public void stopTimer()
        {
            dispatcherTimer.Stop();
        }

        private void passDay(object sender, EventArgs e)
        {
            days++;
            // days % 7 runs 1 to 6 and then 0, so the hand returns to the top on the day the week
            // passes.
            game.clockFace.turn(days % 7);

            if (days % 7 == 0)
            {
                passWeek();
            }
        }

        /// <summary>
        /// Workers work, wages are paid, the labels are refreshed, then the first end that holds:
        /// every task finished, out of money, deadline passed, too many mad workers.
        /// </summary>
        private void passWeek()
        {
            weeks++;

            foreach (Worker w in game.employedWorkers.Values)
            {
                w.work();
            }

            game.BudgetText.Text = game.budgetSalary().ToString() + "$";
            game.BudgetNotify.Begin();

            game.TimeText.Text = "Week " + weeks;
            // Integer percent: at week 3, 17 * 100 / 20 = 85.
            game.TimeUntilDeadline.Value = (deadlineWeeks - weeks) * 100 / deadlineWeeks;
            game.TimeUntilDeadlineText.Text = game.TimeUntilDeadline.Value + "% of the time left";
            game.ProjectProgressionText.Text = Math.Round(game.ProjectProgression.Value) + "% of the project done";
            game.TasksLeftText.Text = game.leftTasks() + " tasks left";

            // The project counts as late when progress trails an even pace of 5% a week; at week
            // 4, anything under 20% is late.
            bool late = game.ProjectProgression.Value < weeks * 100.0 / deadlineWeeks;
            VisualStateManager.GoToState(game, late ? "ProjLate" : "OneWeek", true);

            // Winning is checked first, so finishing the last task in week 20, or with a negative
            // budget, still wins. At week 12 the reward is 8 * 1000 = 8000.
            if (game.leftTasks() == 0)
            {
                int reward = (deadlineWeeks - weeks) * rewardPerWeekLeft;
                game.moreBudget(reward);
                game.gameWin(reward);
            }
            else if (game.getBudget() < 0)
            {
                game.gameOver("You ran out of money.");
            }
            else if (weeks >= deadlineWeeks)
            {
                game.gameOver("The deadline passed.");
            }
            else if (game.getMadWorkers() >= maxMadWorkers)
            {
                game.gameOver("Your workers got mad too often.");
            }
        }
    }
}
