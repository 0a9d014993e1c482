/*
 * Runs the main game screen. The constructor fills the budget, a queue of eight seat grids, eight
 * tasks and eight hireable workers keyed by ID, then opens the hire window. Clicks on the task and
 * hire controls clear the profile panel and close every employed worker's popups first. Budget,
 * salary and progress methods read or change the shared budget and task data. Finished tasks are
 * counted once each, and game over or win swaps the whole view and stops the timer.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace JogoGestor
{
    public partial class MainGame : UserControl
    {
        /// <summary>
        /// Bound to this game in the constructor through setGame, before any start or stop call.
        /// </summary>
        public Timer _timer = new Timer();

        /// <summary>
        /// Holds the state last set by the Start/Pause handler, which reads it to decide whether to
        /// start or stop.
        /// </summary>
        public bool timerEnabled = false;

        /// <summary>
        /// Looked up in the control's resources on each access, so it works only after
        /// InitializeComponent has loaded them.
        /// </summary>
        public Storyboard BudgetNotify
        {
            get { return (Storyboard)Resources["BudgetNotify"]; }
        }

        /// <summary>
        /// No method here checks a floor, so takeBudget, budgetSalary and the group bonus can take
        /// it below zero.
        /// </summary>
        public int budget;

        /// <summary>
        /// Keyed by the worker's ID, 0 to 7, as given in the constructor.
        /// </summary>
        public Dictionary<int, Worker> forEmployWorkers = new Dictionary<int, Worker>();
        public Dictionary<int, Worker> employedWorkers = new Dictionary<int, Worker>();
        /// <summary>
        /// First in, first out: Pos1 is the first seat dequeued, Pos8 the last.
        /// </summary>
        public Queue<Grid> disponiblePositions = new Queue<Grid>();

        /// <summary>
        /// Keyed by each task's getTaskID value; Add throws if two tasks share an ID.
        /// </summary>
        public Dictionary<int, Task> projectTasks = new Dictionary<int, Task>();

        /// <summary>
        /// One flag per task ID, so IDs must lie in 0 to 7 or increaseComplete throws an index
        /// error.
        /// </summary>
        private int[] taskCompleted = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
        private int _completeTasks;

        // workers

        public Worker w1;
        public Worker w2;
        public Worker w3;
        public Worker w4;
        public Worker w5;
        public Worker w6;
        public Worker w7;
        public Worker w8;

        // project tasks

        public Task t1;
        public Task t2;
        public Task t3;
        public Task t4;
        public Task t5;
        public Task t6;
        public Task t7;
        public Task t8;

         public WorkerProfile wp;
        public Tasks _taskswindow;
        public HireWindow hireWindow;

        /// <summary>
        /// Both counters are read only when building the win screen.
        /// </summary>
        private int moneySpentM;
        private int speakTimesM;

        private int madWorkers;

        public MainGame(int initialBudget)
        {
            // Must run first, since Pos1 to Pos8, BudgetText and the resources come from the
            // markup.
            InitializeComponent();

            budget = initialBudget;

            disponiblePositions.Enqueue(Pos1);
            disponiblePositions.Enqueue(Pos2);
            disponiblePositions.Enqueue(Pos3);
            disponiblePositions.Enqueue(Pos4);
            disponiblePositions.Enqueue(Pos5);
            disponiblePositions.Enqueue(Pos6);
            disponiblePositions.Enqueue(Pos7);
            disponiblePositions.Enqueue(Pos8);

            BudgetText.Text = budget.ToString() + "$";

            _timer.setGame(this);

            t1 = new Task(0, 1, 5, "Design the game", this, -1, 3);
            t2 = new Task(1, 2, 7, "Code Characters AI", this, -1, -1);
            t3 = new Task(2, 0, 6, "Draw Characters", this, -1, -1);
            t4 = new Task(3, 1, 5, "Design game levels", this, 0, -1);
            t5 = new Task(4, 0, 5, "Draw Backgrounds", this, -1, 6);
            t6 = new Task(5, 2, 6, "Code Network behavior", this, -1, -1);
            t7 = new Task(6, 0, 3, "Draw Menus", this, 4, -1);
            t8 = new Task(7, 2, 6, "Code Game Logic", this, -1, -1);

            projectTasks.Add(t1.getTaskID(), t1);
            projectTasks.Add(t2.getTaskID(), t2);
            projectTasks.Add(t3.getTaskID(), t3);
            projectTasks.Add(t4.getTaskID(), t4);
            projectTasks.Add(t5.getTaskID(), t5);
            projectTasks.Add(t6.getTaskID(), t6);
            projectTasks.Add(t7.getTaskID(), t7);
            projectTasks.Add(t8.getTaskID(), t8);

            w1 = new Worker(0, this, "../Images/worker1.png", "John Smith", 300, 
                4, 2, 80, 100, 40, 50, 60);

            w2 = new Worker(1, this, "../Images/worker2.png", "Kevin Brown", 300,
                4, 1, 60, 90, 80, 70, 60);

            w3 = new Worker(2, this, "../Images/worker3.png", "Michael Wilson", 350,
                3, 0, 40, 90, 80, 30, 90);

            w4 = new Worker(3, this, "../Images/worker4.png", "Mark Green", 200, 
                2, 2, 70, 90, 80, 90, 90);

            w5 = new Worker(4, this, "../Images/worker5.png", "Paul Young", 800,
                5, 0, 70, 80, 90, 70, 80);

            w6 = new Worker(5, this, "../Images/worker6.png", "Katherine Jones", 250, 
                3, 0, 20, 61, 50, 70, 40);

            w7 = new Worker(6, this, "../Images/worker7.png", "Thomas Evans", 700, 
                5, 2, 80, 50, 63, 50, 40);

            w8 = new Worker(7, this, "../Images/worker8.png", "Lisa Grey", 200, 
                2, 2, 40, 70, 40, 30, 90);

            forEmployWorkers.Add(0, w1);
            forEmployWorkers.Add(1, w2);
            forEmployWorkers.Add(2, w3);
            forEmployWorkers.Add(3, w4);
            forEmployWorkers.Add(4, w5);
            forEmployWorkers.Add(5, w6);
            forEmployWorkers.Add(6, w7);
            forEmployWorkers.Add(7, w8);     
            
            // The hire window opens at start; the tasks window is built here but shown only by
            // TasksWindow.
            hireWindow = new HireWindow(this);
            hireWindow.Show();

            _taskswindow = new Tasks(this);
        }

        public void increaseSpeakTime()
        {
            speakTimesM++;
        }

        public void increaseMoneySpent(int money)
        {
            moneySpentM += money;
        }

        public void increaseMadWorkers()
        {
            madWorkers++;
        }

        public int getMadWorkers()
        {
            return madWorkers;
        }

        /// <summary>
        /// Toggles play and pause, keeping the timer, overlay, button label and timerEnabled in
        /// step.
        /// </summary>
        private void Timer(object sender, RoutedEventArgs e)
        {
            if (!timerEnabled)
            {
                _timer.startTimer();
                GamePause.Visibility = Visibility.Collapsed;
                BTime.Content = "Pause";
                timerEnabled = true;
            }

            else
            {
                _timer.stopTimer();
                GamePause.Visibility = Visibility.Visible;
                BTime.Content = "Start";
                timerEnabled = false;
            }
        }

        private void TasksWindow(object sender, MouseButtonEventArgs e)
        {
            ResetScreen();

            // Stops the timer only if it runs, then shows the pause overlay before opening the
            // task list.
            if (this.timerEnabled)
            {
                _timer.stopTimer();
            }

            GamePause.Visibility = Visibility.Visible;
            _taskswindow.Show();
        }

        private void HireAction(object sender, MouseButtonEventArgs e)
        {
            Hire.Opacity = 1;
            // beforeShow runs before Show so the window is prepared when it appears.
            hireWindow.beforeShow();
            hireWindow.Show();
            ResetScreen();
        }

/// <summary>
/// Empties the profile panel and closes both popups of every employed worker.
/// </summary>
void ResetScreen()
{
    ProfileWindow.Children.Clear();

    foreach (var worker in employedWorkers.Values) // popups individuais
    {
        worker.WActions.IsOpen = false;
        worker.WMotivate.IsOpen = false;
    }
}


        public int getBudget()
        {
            return budget;
        }

        public void takeBudget(int money)
        {
            budget -= money;
        }

        public void moreBudget(int money)
        {
            budget += money;
        }

        /// <summary>
        /// Deducts one round of salaries from the budget and returns what is left, without
        /// refreshing BudgetText: salaries 300 and 350 take a budget of 1000 to 350. weeklyExpenses
        /// sums the same salaries without deducting.
        /// </summary>
        public int budgetSalary()
        {
            int wage = 0;

            foreach (Worker w in employedWorkers.Values)
            {
                wage += w.getSalary();
            }

            budget -= wage;
            return budget;
        }

        public int weeklyExpenses()
        {
            int weekly_wage = 0;

            foreach (Worker w in employedWorkers.Values)
            {
                weekly_wage += w.getSalary();
            }

            return weekly_wage;
        }

        /// <summary>
        /// Averages task progressions into the progress bar: eight tasks summing to 400 give 50.
        /// The count is never zero, as the constructor always adds eight tasks.
        /// </summary>
        public void projectProgress()
        {
            double projProgression = 0;

            foreach (Task t in projectTasks.Values)
            {
                projProgression += t.getTaskProgression();
            }

            projProgression /= projectTasks.Values.Count;
            ProjectProgression.Value = projProgression;
        }

        public void gameOver(string reason)
        {
            // Replacing Content drops the whole game view for the end screen.
            Content = new GameOver(reason);
            _timer.stopTimer();
        }

        public void gameWin(int reward)
        {
            Content = new GameWin(reward, budget, speakTimesM, moneySpentM);
            _timer.stopTimer();
        }

        private void NoneAction(object sender, MouseButtonEventArgs e)
        {
            ResetScreen();
        }

        public int completeTasks()
        {
            return _completeTasks;
        }
        public int leftTasks()
        {
            // Total tasks minus those flagged done, so 8 tasks with 3 done leave 5.
            return projectTasks.Count - _completeTasks;
        }

        /// <summary>
        /// A repeated call for a finished task does nothing, so the count never passes the number
        /// of tasks.
        /// </summary>
        public void increaseComplete(int taskId)
        {
            if (taskCompleted[taskId] == 0)
            {
                taskCompleted[taskId] = 1; // finished
                _completeTasks++;
            }
        }

        /// <summary>
        /// Free for the budget; each employed worker gets a coffee break and 30 percent of
        /// _P_Social added to _M_Social, cut down by integer division: 61 gives 18. The shown code
        /// sets no upper limit.
        /// </summary>
        private void MotivateGrpBreak(object sender, RoutedEventArgs e)
        {
            foreach (Worker w in employedWorkers.Values)
            {
                w.giveCoffeeBreak();
                long MotSoc = (w._P_Social * 30) / 100; //30% da máx

                w._M_Social += MotSoc;
                w.setHappinness();
            }
        }

        private void MotivateGrpBonus(object sender, RoutedEventArgs e)
        {
            //power de 35 no extrinsic e 30 no social e 50$ do budget
            int MoneyNeeded = 0;
            // Costs 50 per employed worker: three workers cost 150.
            foreach (Worker w in employedWorkers.Values)
            {
                MoneyNeeded += 50;
                // Integer division truncates: a _P_Pay of 80 gives 28.
                long MotExt = (w._P_Pay * 35) / 100;
                w._M_Extrinsic += MotExt;

                long MotSoc = (w._P_Social * 30) / 100;//30% da máx
                w._M_Social += MotSoc;
                w.giveBonusGroup();
                w.setHappinness();
            }

            // Taken after the loop, then the label is refreshed and the budget animation plays.
            this.budget -= MoneyNeeded;
            BudgetText.Text = budget.ToString() + "$";
            BudgetNotify.Begin();
        }
    }
}
