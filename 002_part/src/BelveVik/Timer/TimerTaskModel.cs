/*
 * Declares the parameterless callback type used by timer tasks.
 */
namespace BelveVik.Timer
{
    public delegate void TimerDelegate();
}
