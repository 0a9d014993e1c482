/*
 * A worker's desk tile and its weekly motivation model. Five motivations each stay between 0 and a
 * fixed power. The player's actions raise them and each week lowers them. setHappinness turns
 * their sum into a 0 to 100 happiness, which scales the worker's task progress, marks it mad or
 * happy and updates MainGame's team happiness bar. The popup menu also moves, fires or profiles
 * the worker, keeping MainGame's desk queue and worker dictionaries in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace JogoGestor
{
    public partial class Worker : UserControl
    {
        public int id;
        private MainGame game;
        public string workerName;
        private int salary;
        public int level;
        public skills skill;

        // powers: the most that each motivation can reach
        public long _P_Pay;
        public long _P_Social;
        public long _P_Task;
        public long _P_Recognition;
        public long _P_Rest;

        /// <summary>
        /// Current motivations, which setHappinness clamps to the range from 0 to the matching
        /// power.
        /// </summary>
        public long _M_Extrinsic;
        public long _M_Social;
        public long _M_Intrinsic;
        public long _M_Recognition;
        public long _M_Rest;

        /// <summary>
        /// The percent of total power that the motivations hold; it starts at 100 because each
        /// motivation starts at its power.
        /// </summary>
        public long happiness = 100;
        private bool mad;
        /// <summary>
        /// onBreak skips exactly one week of work and then clears.
        /// </summary>
        private bool onBreak;

        public Task currentTask;
        public Grid desk;

        public Worker(int id, MainGame game, string image, string name, int salary, int level, int skill,
            long pay, long social, long task, long recognition, long rest)
        {
            InitializeComponent();

            this.id = id;
            this.game = game;
            workerName = name;
            this.salary = salary;
            this.level = level;
            this.skill = (skills)skill;

            _P_Pay = _M_Extrinsic = pay;
            _P_Social = _M_Social = social;
            _P_Task = _M_Intrinsic = task;
            _P_Recognition = _M_Recognition = recognition;
            _P_Rest = _M_Rest = rest;

            // The image path is resolved against this control's base URI.
            Picture.Source = new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), image));
            NameText.Text = name;
        }

        public int getSalary()
        {
            return salary;
        }

        /// <summary>
        /// Leaves the current desk, if any, for newDesk.
        /// </summary>
        public void sit(Grid newDesk)
        {
            // The first seating has no old desk to leave.
            if (desk != null)
            {
                desk.Children.Remove(this);
            }

            desk = newDesk;
            desk.Children.Add(this);
        }

        private void OpenActions(object sender, MouseButtonEventArgs e)
        {
            WActions.IsOpen = true;
        }

        private void ChooseAction(object sender, RoutedEventArgs e)
        {
            WActions.IsOpen = false;

            switch ((actions)((Button)sender).Tag)
            {
                case actions.MOTIVATE:
                    WMotivate.IsOpen = true;
                    break;

                case actions.MOVE:
                    if (game.disponiblePositions.Count > 0)
                    {
                        // The old desk goes to the back of the free queue, so it is not the next
                        // one handed out; with no free desk, the worker stays put.
                        Grid oldDesk = desk;
                        sit(game.disponiblePositions.Dequeue());
                        game.disponiblePositions.Enqueue(oldDesk);
                    }
                    break;

                case actions.FIRE:
                    // The worker keeps its motivations and mad flag when it returns to the
                    // candidate pool. The freed desk is queued before the reference is cleared.
                    desk.Children.Remove(this);
                    game.disponiblePositions.Enqueue(desk);
                    desk = null;
                    currentTask = null;
                    game.employedWorkers.Remove(id);
                    game.forEmployWorkers.Add(id, this);
                    game.WExpensesText.Text = "Weekly expenses: " + game.weeklyExpenses() + "$";
                    break;

                case actions.PROFILE:
                    // Each choice builds a new profile, which is a snapshot of the figures at that
                    // moment.
                    game.wp = new WorkerProfile(this);
                    game.ProfileWindow.Children.Clear();
                    game.ProfileWindow.Children.Add(game.wp);
                    break;
            }
        }

        private void Talk(object sender, RoutedEventArgs e)
        {
            // A talk adds 30% of the recognition power: with a power of 40 it adds 12, clamped to
            // 40.
            _M_Recognition += (_P_Recognition * 30) / 100;
            game.increaseSpeakTime();
            WMotivate.IsOpen = false;
            setHappinness();
        }

        private void GiveBonus(object sender, RoutedEventArgs e)
        {
            game.takeBudget(100);
            game.increaseMoneySpent(100);
            game.BudgetText.Text = game.getBudget().ToString() + "$";
            game.BudgetNotify.Begin();

            // With a pay power of 60, the bonus adds 30, so a motivation of 20 reaches 50.
            _M_Extrinsic += (_P_Pay * 50) / 100;
            WMotivate.IsOpen = false;
            setHappinness();
        }

        /// <summary>
        /// One week: every motivation loses 10% of its power; unless on a break, the worker works
        /// its unfinished task, and work at its own skill adds 20% of the task power.
        /// </summary>
        public void work()
        {
            // Decay is 10% of each power, using integer division: a power of 45 loses 4 a week.
            _M_Extrinsic -= (_P_Pay * 10) / 100;
            _M_Social -= (_P_Social * 10) / 100;
            _M_Intrinsic -= (_P_Task * 10) / 100;
            _M_Recognition -= (_P_Recognition * 10) / 100;
            _M_Rest -= (_P_Rest * 10) / 100;

            if (onBreak)
            {
                onBreak = false;
            }
            else if (currentTask != null && currentTask.getTaskProgression() < 100)
            {
                currentTask.work(this);

                if (currentTask.skill == skill)
                {
                    // Net of the decay, matching work raises intrinsic motivation by 10% of the
                    // task power. The gain comes after currentTask.work, which used the happiness
                    // from before it.
                    _M_Intrinsic += (_P_Task * 20) / 100;
                }
            }

            setHappinness();
        }

        /// <summary>
        /// Keeps each motivation between 0 and its power; below 30% happiness the worker turns mad,
        /// which counts once per fall, and at 30% or more happy again. Then shows the team's mean.
        /// </summary>
        public void setHappinness()
        {
            // Clamping first means that bonuses and talks past the power are lost, and decay below
            // zero stops at zero.
            _M_Extrinsic = Math.Clamp(_M_Extrinsic, 0, _P_Pay);
            _M_Social = Math.Clamp(_M_Social, 0, _P_Social);
            _M_Intrinsic = Math.Clamp(_M_Intrinsic, 0, _P_Task);
            _M_Recognition = Math.Clamp(_M_Recognition, 0, _P_Recognition);
            _M_Rest = Math.Clamp(_M_Rest, 0, _P_Rest);

            // Integer math: powers 50, 30, 20, 40, 60 (sum 200) with motivations 20, 10, 10, 10, 0
            // (sum 50) give 25, so the worker turns mad.
            happiness = (_M_Extrinsic + _M_Social + _M_Intrinsic + _M_Recognition + _M_Rest) * 100
                / (_P_Pay + _P_Social + _P_Task + _P_Recognition + _P_Rest);

            if (happiness < 30 && !mad)
            {
                mad = true;
                game.increaseMadWorkers();
                ((Storyboard)game.Resources["Mad" + desk.Name]).Begin();
            }
            else if (happiness >= 30 && mad)
            {
                mad = false;
                ((Storyboard)game.Resources["Happy" + desk.Name]).Begin();
            }

            long teamHappiness = 0;

            foreach (Worker w in game.employedWorkers.Values)
            {
                teamHappiness += w.happiness;
            }

            // Long division truncates the mean: happiness of 95 and 80 gives 87.
            game.Happiness.Value = teamHappiness / game.employedWorkers.Count;
            game.HappinessText.Text = "Happiness: " + game.Happiness.Value + "%";
        }

        public void giveCoffeeBreak()
        {
            // Rest is filled to its power now. The next weekly work call spends the break, so
            // motivations still decay but no task progress is added.
            _M_Rest = _P_Rest;
            onBreak = true;
        }

        public void giveBonusGroup()
        {
            // Only the money-spent tally changes here.
            game.increaseMoneySpent(50);
        }

        public override string ToString()
        {
            return workerName + " (" + skill + ", level " + level + "): " + salary + "$ a week";
        }
    }
}
