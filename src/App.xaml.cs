using System.Windows;

namespace JogoGestor
{
    public partial class App : Application
    {
        /// <summary>
        /// The main window is made before MainGame, whose constructor shows the hire window on top
        /// of it.
        /// </summary>
        private void StartGame(object sender, StartupEventArgs e)
        {
            MainWindow = new Window { Title = "JogoGestor", Width = 1000, Height = 600 };
            MainWindow.Content = new MainGame(20000);
            MainWindow.Show();
        }
    }
}
