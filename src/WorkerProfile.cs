/*
 * Builds a fixed snapshot of one worker: its picture, plus a text block with skill, level, salary,
 * happiness, current task and each motivation beside its power. The text is composed once in the
 * constructor, so it does not follow later changes to the worker's figures.
 */
using System.Windows.Controls;

namespace JogoGestor
{
    /// <summary>
    /// A worker's picture and figures, each motivation against its power.
    /// </summary>
    public class WorkerProfile : UserControl
    {
        public WorkerProfile(Worker w)
        {
            StackPanel panel = new StackPanel();
            // Reuses the worker's own image source rather than loading the file again.
            panel.Children.Add(new Image { Source = w.Picture.Source, Width = 64, Height = 64 });
            panel.Children.Add(new TextBlock
            {
                Text = w.workerName
                    + "\nSkill: " + w.skill
                    + "\nLevel: " + w.level
                    + "\nSalary: " + w.getSalary() + "$"
                    + "\nHappiness: " + w.happiness + "%"
                    + "\nWorking on: " + (w.currentTask == null ? "none" : w.currentTask.name)
                    + "\nPay: " + w._M_Extrinsic + " of " + w._P_Pay
                    + "\nSocial: " + w._M_Social + " of " + w._P_Social
                    + "\nTask: " + w._M_Intrinsic + " of " + w._P_Task
                    + "\nRecognition: " + w._M_Recognition + " of " + w._P_Recognition
                    + "\nRest: " + w._M_Rest + " of " + w._P_Rest
            });
            Content = panel;
        }
    }
}
