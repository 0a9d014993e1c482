/*
 * Names the three skill areas: art, design and code.
 */
namespace JogoGestor
{
    public enum skills
    {
        ART, DESIGN, CODE
    }
}
