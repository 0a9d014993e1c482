using System;

namespace JogoGestor
{
    public class Task
    {
        private int id;
        public skills skill;
        private int duration;
        public string name;
        private MainGame game;
        private int nextTask;
        private double progression;

        public bool locked;

        /// <summary>
        /// duration is the weeks that a level-3 worker of the skill, fully happy, needs; a task with
        /// a previousTask (-1: none) stays locked until that one finishes and unlocks it.
        /// </summary>
        public Task(int id, int skill, int duration, string name, MainGame game, int previousTask, int nextTask)
        {
            this.id = id;
            this.skill = (skills)skill;
            this.duration = duration;
            this.name = name;
            this.game = game;
            this.nextTask = nextTask;
            locked = previousTask != -1;
        }

        public int getTaskID()
        {
            return id;
        }

        public double getTaskProgression()
        {
            return progression;
        }

        /// <summary>
        /// One week of one worker, scaled by its level and happiness; half as much at another skill.
        /// </summary>
        public void work(Worker w)
        {
            double week = 100.0 * w.level / (3 * duration) * w.happiness / 100;

            if (w.skill != skill)
            {
                week /= 2;
            }

            progression = Math.Min(100, progression + week);

            if (progression == 100)
            {
                game.increaseComplete(id);

                if (nextTask != -1)
                {
                    game.projectTasks[nextTask].locked = false;
                }
            }

            game.projectProgress();
        }

        public override string ToString()
        {
            return name + " (" + skill + ", " + duration + " weeks): " + Math.Round(progression) + "%"
                + (locked ? ", locked" : "");
        }
    }
}
