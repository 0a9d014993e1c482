/*
 * Lists the kinds of player action, from motivating to none.
 */
namespace JogoGestor
{
    public enum actions
    {
        MOTIVATE, MOVE, ASSIGNTASK, HIRE, FIRE, PROFILE, NONE
    }
}
